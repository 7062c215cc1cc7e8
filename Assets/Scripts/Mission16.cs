/*
 * Places the plane 75 units back on x and 6.5 below the airfield, sets 100 fuel, 150 ammo and
 * twelve targets, and reports success on reaching the airfield after all twelve are scored.
 */
using UnityEngine;

public class Mission16 : MonoBehaviour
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
        
        Airplane.fuel = 100;
        Airplane.ammo = 150;
        Airplane.targets = 12;
        reg01 = false;
    }
    
    public	virtual	void	FixedUpdate () 
    {
        // When score reaches twelve, the indicator shows and reg01 latches, because only Start
        // clears it, so the airfield trigger accepts the landing from then on.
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
