using UnityEngine;
using UnityEngine.SceneManagement;

public class UIPlayerController : MonoBehaviour, IObserver
{
    private SpriteRenderer spriteRenderer;
    [SerializeField] private Sprite plant1;
    [SerializeField] private Sprite plant2;
    [SerializeField] private Color redCustom;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        foreach(Subject subject in FindObjectsOfType<Subject>())
        {
            subject.AddObserver(this);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// notPlaceable tints the placeholder; the plant events swap the sprite and restore the
    /// color. Any other event type is ignored.
    /// </summary>
    public void onNotify(MyEvent _event)
    {
        if (_event.myType == MyEvent.EventType.plant1Selected) {
            spriteRenderer.sprite = plant1;
            spriteRenderer.color = Color.white;
        } else if(_event.myType == MyEvent.EventType.plant2Selected) {
            spriteRenderer.sprite = plant2;
            spriteRenderer.color = Color.white;
        } else if (_event.myType == MyEvent.EventType.notPlaceable) {
            spriteRenderer.color = redCustom;
        }
    }
}
