/*
 * Uses a UI Image both as a cooldown meter and as a selection highlight for the one plant type set
 * in the inspector. Start reads that plant's cooldown length and picks the three event types that
 * matter to it, then subscribes to every Subject in the scene. Update refills the image from empty
 * to full over the cooldown. In onNotify, a planted event empties it, this plant's select event
 * turns it gray, and the other plant's select event turns it white.
 */
using UnityEngine;
using UnityEngine.UI;

/*This class manage the behaviour of Cooldown, manage the Observer Events and inherit from the interface IObserver */
public class UICooldownManager : MonoBehaviour, IObserver
{
    [SerializeField] private LevelManager.plantTypes myType = LevelManager.plantTypes.plant1;
    private Image myImage;
    private MyEvent.EventType coolDownEvent;
    private MyEvent.EventType selectEvent;
    private MyEvent.EventType deselectEvent;
    private float coolDown;
    private float actualCoolDown;

    private void Awake() 
    {
        myImage = gameObject.GetComponent<Image>();
    }

    private void Start() 
    {
        // Only plant1 and plant2 are handled. For any other type coolDown stays 0, so Update just
        // keeps the fill at 1.
        switch(myType)
            {
                case LevelManager.plantTypes.plant1:
                    coolDown = Plant1.CoolDown;
                    actualCoolDown = coolDown;
                    coolDownEvent = MyEvent.EventType.plant1Planted;
                    selectEvent = MyEvent.EventType.plant1Selected;
                    deselectEvent = MyEvent.EventType.plant2Selected;
                    // Only the plant1 image starts gray, because plant1 is the default selection.
                    myImage.color = Color.gray;
                    break;
                
                case LevelManager.plantTypes.plant2:
                    coolDown = Plant2.CoolDown;
                    actualCoolDown = coolDown;
                    coolDownEvent = MyEvent.EventType.plant2Planted;
                    selectEvent = MyEvent.EventType.plant2Selected;
                    deselectEvent = MyEvent.EventType.plant1Selected;
                    break;

            }
        // Both PlayerController and placeHolderScript derive from Subject, so selection events
        // from either one reach this image.
        foreach(Subject subject in FindObjectsOfType<Subject>())
        {
            subject.AddObserver(this);
        }
    }

    private void Update() 
    {
        // Example: with coolDown 2, one second after planting the fill is 0.5. The else branch
        // clamps any overshoot to exactly 1.
        if(actualCoolDown < coolDown)
        {
            actualCoolDown += Time.deltaTime;
            myImage.fillAmount = actualCoolDown / coolDown;
        }
        else
        {
            actualCoolDown = coolDown;
            myImage.fillAmount = 1f;
        }
    }

    public void onNotify(MyEvent _event)
    {
        if(_event.myType == coolDownEvent)
        {
            actualCoolDown = 0f;
            myImage.fillAmount = actualCoolDown;
        }

        if(_event.myType == selectEvent)
        {
            myImage.color = Color.gray;
        }

        // The deselect event is the other plant's select event, so selecting one plant whitens
        // this image.
        if(_event.myType == deselectEvent)
        {
            myImage.color = Color.white;
        }
    }
}
