/*
 * Reads the mouse and the Q and R keys every frame, keeps track of the selected plant type and
 * asks the LevelManager singleton to spawn that type where the mouse is clicked. A selection
 * change first goes to the scene's placeHolderScript, which resets spawning, and is then broadcast
 * to observers through Notify. Start makes plant1 the default and registers this controller with
 * the LevelManager.
 */
using UnityEngine;
using UnityEngine.EventSystems;


/*This class manage the input of the player, make the selection of plants and spawns the object.
 It inherit from the Subject class*/
public class PlayerController : Subject
{
    /// <summary>
    /// Set through CanSpawn by the placeholder, which makes it false while it overlaps a collider
    /// tagged "Plant".
    /// </summary>
    private bool canSpawn = true;
    
    private LevelManager myLevelManager;
    private placeHolderScript myPlaceHolder;

    private LevelManager.plantTypes selectedType;
    //Getter and setter for selectedType.
    public LevelManager.plantTypes SelectedType 
    {
        get{return selectedType;}
        set{selectedType = value;}
    }
    //Setter for canSpawn.
    public bool CanSpawn 
    {
        set{canSpawn = value;}
    }

    private void Awake() 
    {
        myLevelManager = LevelManager.Instance;
        //By default when is created first one is selected.
        myPlaceHolder = FindObjectOfType<placeHolderScript>();
        Notify(new MyEvent(this, MyEvent.EventType.plant1Selected));
    }

    private void Start() 
    {
        selectedType = LevelManager.plantTypes.plant1;
        SetInstanceToLevelManager();
    }

    private void Update() 
    {
        CheckInput();
    }
    
    private void SetInstanceToLevelManager()
    {
        LevelManager.Instance.SetInstance(this);
    }

    private void CheckInput()
    {
        // The EventSystem check stops a click on a UI element from also spawning a plant.
        if(Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject()) 
        {
            SpawnFlower();     
        }
        if(Input.GetKeyDown(KeyCode.Q))
        {
            SelectPlant1();
        }
        if(Input.GetKeyDown(KeyCode.R))
        {
            SelectPlant2();
        }
    }

    public void SelectPlant1()
    {
        selectedType = LevelManager.plantTypes.plant1;
        // ManageBehaviour sets canSpawn back to true for either plant type, so selecting while
        // over a plant allows spawning until the next OnTriggerStay2D sets it false again.
        myPlaceHolder.ManageBehaviour(selectedType);
        Notify(new MyEvent(this, MyEvent.EventType.plant1Selected));
    }

    public void SelectPlant2()
    {
        selectedType = LevelManager.plantTypes.plant2;
        myPlaceHolder.ManageBehaviour(selectedType);
        Notify(new MyEvent(this, MyEvent.EventType.plant2Selected));
    }
    
    private void SpawnFlower()
    {
        Vector2 mousePosition = Input.mousePosition;
        // ScreenToWorldPoint returns a Vector3, and assigning it to a Vector2 drops the z value.
        Vector2 worldPoint = Camera.main.ScreenToWorldPoint(mousePosition);
        // The click is still read when canSpawn is false, but no plant is spawned.
        if(canSpawn)
        {
            myLevelManager.SpawnPlant(worldPoint, selectedType);
        } 
    }
}
