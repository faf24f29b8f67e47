using UnityEngine;

/*This class manage the behaviour of the placeholder of the plants, it follows the mouse
 and blocks spawning when is over a plant. It inherit from the class Subject. */
public class placeHolderScript : Subject
{
    private PlayerController myPlayerController;
    private Vector2 mousePosition;
    private Vector2 worldPoint;
    private Material previousMaterial;
    private LevelManager.plantTypes previousState;

    private void Awake() 
    {
        myPlayerController = gameObject.GetComponentInParent<PlayerController>();
        previousState = LevelManager.plantTypes.plant1;
    }

    private void Start()
    {
    }

    private void Update() 
    {
        FollowCursor();
    }

    // Anchor the placeholder to the cursor every frame.
    private void FollowCursor()
    {
        mousePosition = Input.mousePosition;
        worldPoint = Camera.main.ScreenToWorldPoint(mousePosition);
        transform.position = worldPoint;
    }

    /* The Trigger2D will trigger if the gameObject is touching another collider2D gameObject in the scene,
     when is interacting with a collider2D is not able to spawn. This function enables or disables
     spawning on the PlayerController depending on the new type. */
    public LevelManager.plantTypes ManageBehaviour(LevelManager.plantTypes newType)
    {
        previousState = newType;

        switch(newType)
        {
            case LevelManager.plantTypes.notPlaceable:
                Notify(new MyEvent(this, MyEvent.EventType.notPlaceable));
                myPlayerController.CanSpawn = false;
                break;
            case LevelManager.plantTypes.plant1:
                Notify(new MyEvent(this, MyEvent.EventType.plant1Selected));
                myPlayerController.CanSpawn = true;
                break;
            case LevelManager.plantTypes.plant2:
                Notify(new MyEvent(this, MyEvent.EventType.plant2Selected));
                myPlayerController.CanSpawn = true;
                break;
        }
        return previousState;
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.tag == "Plant")
        {
            ManageBehaviour(LevelManager.plantTypes.notPlaceable);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.tag == "Plant")
        {
            ManageBehaviour(myPlayerController.SelectedType);
        }
    }
}
