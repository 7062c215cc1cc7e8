/*
 * Starts with 75 fuel, no ammo and no targets, activates the cargo object, and reports success as
 * soon as the plane enters the airfield trigger.
 */
using UnityEngine;

public class Mission12 : MonoBehaviour
{
    public GameObject successPanel;
    public GameObject airfield;
    public GameObject cargo;
    
    public virtual void  Start ()
    {
        Airplane.fuel = 75;
        Airplane.ammo = 0;
        Airplane.targets = 0;
        
        cargo.SetActive(true);
    }
    
    public	virtual	void	OnTriggerEnter ( Collider reg) 
    {
        if (enabled && reg.gameObject == airfield)
            StartCoroutine(Controller.Success(successPanel));
    }
}
