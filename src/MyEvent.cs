/*The event that a Subject notifies.*/
public class MyEvent
{
    public enum EventType { plant1Selected, plant2Selected, plant1Planted, plant2Planted, notPlaceable }

    /// <summary>
    /// The sender; LevelManager passes its player controller here.
    /// </summary>
    public Subject mySubject;
    public EventType myType;

    public MyEvent(Subject subject, EventType type)
    {
        mySubject = subject;
        myType = type;
    }
}
