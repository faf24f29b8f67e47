/*
 * Base for plant components: LevelManager sums their oxygen rate, and DamagePlant lowers health
 * and at zero or below (damage 3 on health 3) unregisters from LevelManager.Instance and destroys
 * the object.
 */
using UnityEngine;

/*What the plants share. Each has its own CoolDown.*/
public abstract class Plant : MonoBehaviour, IPlant
{
    [SerializeField] protected float myOxygenRate;
    [SerializeField] protected float myHealth;

    public float GetOxygenRate()
    {
        return myOxygenRate;
    }

    public GameObject GetGameObject()
    {
        return gameObject;
    }

    public void DamagePlant(float dmg)
    {
        myHealth -= dmg;
        if(myHealth <= 0)
        {
            RemoveMe();
        }
    }

    public void RemoveMe()
    {
        LevelManager.Instance.RemovePlant(this);
        Destroy(gameObject);
    }
}
