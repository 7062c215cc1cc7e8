using UnityEngine;

public class Mission21 : MonoBehaviour
{
    public GameObject successPanel;
    public GameObject successIndicator;
    public GameObject airfield;
    
    
    public bool reg01;
    
    public virtual void  Start ()
    {
        // This places the plane 75 below the airfield's x and 6.5 below its y, so an airfield at
        // (80, 6.5, 20) gives (5, 0, 20).
        float x = airfield.transform.position.x - 75;
        Vector3 y = transform.position;
        y.x = x;
        transform.position = y;
       
        x = airfield.transform.position.y - 6.5f;
        y = transform.position;
        y.y = x;
        transform.position = y;

        x = airfield.transform.position.z;
        y = transform.position;
        y.z = x;
        transform.position = y;
        
        Airplane.fuel = 75;
        Airplane.ammo = 100;
        Airplane.targets = 1;
        reg01 = false;
    }
    
    public	virtual	void	FixedUpdate () 
    {
        if (enabled && Airplane.score == Airplane.targets)
        {
            successIndicator.SetActive(true);
            // After the one target falls, reg01 stays true, so any later airfield contact
            // succeeds.
            reg01 = true;
        }
    }
    
    public	virtual	void	OnTriggerEnter ( Collider reg) 
    {
        if (enabled && reg.gameObject == airfield && reg01)
            StartCoroutine(Controller.Success(successPanel));
    }
}
