/*
 * Places the plane 75 units back on x and 6.5 below the airfield, sets 75 fuel, 30 ammo and one
 * target, and reports success on reaching the airfield once that target is scored.
 */
using UnityEngine;

public class Mission15 : MonoBehaviour
{
    public GameObject successPanel;
    public GameObject successIndicator;
    public GameObject airfield;
    
    
    public bool reg01;
    
    public virtual void  Start ()
    {
        // With the airfield at (100, 10, 50) the plane starts at (25, 3.5, 50); the position is
        // edited on a copy because Vector3 is a value type.
        Vector3 position = transform.position;
        position.x = airfield.transform.position.x - 75;
        position.y = airfield.transform.position.y - 6.5f;
        position.z = airfield.transform.position.z;
        transform.position = position;
        
        Airplane.fuel = 75;
        Airplane.ammo = 30; 
        Airplane.targets = 1;
        reg01 = false;
    }
    
    public	virtual	void	FixedUpdate () 
    {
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
