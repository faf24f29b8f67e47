/*
 * Sums the oxygen of planted plants and gates planting by a cooldown per plant type. SpawnPlant
 * copies the chosen prefab, registers its IPlant, sets that type's ready time and notifies the
 * player controller; Update adds each registered plant's rate times the frame time, capped at 100;
 * RemovePlant stops a plant counting. SetInstance must run before the first successful SpawnPlant,
 * or the closing Notify throws after the plant already exists.
 */
using System.Collections.Generic;
using UnityEngine;

/*This class spawns the plants, after their cooldown, and adds up their oxygen.*/
public class LevelManager : MonoBehaviour
{
    public enum plantTypes { plant1, plant2, notPlaceable }

    public static LevelManager Instance { get; private set; }

    [SerializeField] private GameObject myPlant1Prefab;
    [SerializeField] private GameObject myPlant2Prefab;
    private PlayerController myPlayerController;
    private List<IPlant> myPlants = new List<IPlant>();
    //When each plant type can be planted again.
    private float[] myReadyTimes = new float[2];
    //From 0 to 100.
    public float OxygenProgress { get; private set; }

    private void Awake() 
    {
        Instance = this;
    }

    private void Update() 
    {
        foreach(IPlant plant in myPlants)
        {
            OxygenProgress += plant.GetOxygenRate() * Time.deltaTime;
        }
        if(OxygenProgress > 100f)
        {
            OxygenProgress = 100f;
        }
    }

    public void SetInstance(PlayerController playerController)
    {
        myPlayerController = playerController;
    }

    public void SpawnPlant(Vector2 position, plantTypes type)
    {
        // A blocked planting returns silently with no event; a plant1 placed at 0.03125 s is ready
        // again at 3.03125 s. Only plant1 and plant2 are valid indexes into this array.
        if(Time.time < myReadyTimes[(int)type])
        {
            return;
        }
        bool isPlant1 = type == plantTypes.plant1;
        GameObject plant = Instantiate(isPlant1 ? myPlant1Prefab : myPlant2Prefab, position, Quaternion.identity);
        myPlants.Add(plant.GetComponent<IPlant>());
        myReadyTimes[(int)type] = Time.time + (isPlant1 ? Plant1.CoolDown : Plant2.CoolDown);
        myPlayerController.Notify(new MyEvent(myPlayerController, isPlant1 ? MyEvent.EventType.plant1Planted : MyEvent.EventType.plant2Planted));
    }

    public void RemovePlant(IPlant plant)
    {
        myPlants.Remove(plant);
    }
}
