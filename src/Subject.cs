/*
 * Passes each notified event to the registered observers in the order they were added; an observer
 * added twice hears it twice, and none can be removed.
 */
using System.Collections.Generic;
using UnityEngine;

/*This class notifies the events to its observers.*/
public class Subject : MonoBehaviour
{
    private List<IObserver> myObservers = new List<IObserver>();

    public void AddObserver(IObserver observer)
    {
        myObservers.Add(observer);
    }

    public void Notify(MyEvent _event)
    {
        foreach(IObserver observer in myObservers)
        {
            observer.onNotify(_event);
        }
    }
}
