using UnityEngine;


//The interface IObserver is implemented by the classes
//that receive the events notified by a Subject.
public interface IObserver
{
    void onNotify(MyEvent _event);
}

//The interface is created for all the plants
//To handle the IPlant implementation in the LevelManager Instance and be more flexible for future implementations as enemies or powerups, etc. 
public interface IPlant
{
    float GetOxygenRate();
    GameObject GetGameObject();

    void DamagePlant(float dmg);

    void RemoveMe();
}
