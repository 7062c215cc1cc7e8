using UnityEngine;

public class Mission24 : MonoBehaviour
{
    public GameObject successPanel;
    public GameObject successIndicator;
    public GameObject airfield;
    
    
    public bool reg01;
    
    public virtual void  Start ()
    {
        // The plane starts 75 before the airfield's x and 6.5 below its y, at the same z.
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
        
        Airplane.fuel = 50;
        Airplane.ammo = 30;
        Airplane.targets = 3;
        reg01 = false;
    }
    
    public	virtual	void	FixedUpdate () 
    {
        if (enabled && Airplane.score == Airplane.targets)
        {
            successIndicator.SetActive(true);
            // reg01 stays true once the targets are down, so a later landing completes the mission.
            reg01 = true;
        }
    }
    
    public	virtual	void	OnTriggerEnter ( Collider reg) 
    {
        if (enabled && reg.gameObject == airfield && reg01)
            StartCoroutine(Controller.Success(successPanel));
    }
}
