/*
 * Places the plane 75 units back on x and 6.5 below the airfield, sets 75 fuel, 50 ammo and five
 * targets, and reports success on reaching the airfield after all five are scored.
 */
using UnityEngine;

public class Mission17 : MonoBehaviour
{
    public GameObject successPanel;
    public GameObject successIndicator;
    public GameObject airfield;
    
    
    public bool reg01;
    
    public virtual void  Start ()
    {
        Vector3 position = transform.position;
        position.x = airfield.transform.position.x - 75;
        position.y = airfield.transform.position.y - 6.5f;
        position.z = airfield.transform.position.z;
        transform.position = position;
        
        Airplane.fuel = 75;
        Airplane.ammo = 50;
        Airplane.targets = 5;
        reg01 = false;
    }
    
    public	virtual	void	FixedUpdate () 
    {
        // reg01 stays true once set, because only Start clears it, so later score changes do not
        // block the landing.
        if (enabled && Airplane.score == Airplane.targets)
        {
            successIndicator.SetActive(true);
            reg01 = true;
        }
    }
    
    public	virtual	void	OnTriggerEnter ( Collider reg) 
    {
        if (enabled && reg.gameObject == airfield && reg01)
            StartCoroutine(Controller.Success(successPanel));
    }
}
