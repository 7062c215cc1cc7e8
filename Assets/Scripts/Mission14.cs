using UnityEngine;

public class Mission14 : MonoBehaviour
{
    public GameObject successPanel;
    public GameObject successIndicator;
    public GameObject airfield;
    
    
    public bool reg01;
    
    public virtual void  Start ()
    {
        // The spawn sits 75 short of the airfield on x and 6.5 lower, so an airfield at (0, 20, 0)
        // gives (-75, 13.5, 0).
        // Position is a Vector3 value, so each axis is changed on a copy and then written back.
        Vector3 position = transform.position;
        position.x = airfield.transform.position.x - 75;
        position.y = airfield.transform.position.y - 6.5f;
        position.z = airfield.transform.position.z;
        transform.position = position;
        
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
            reg01 = true;
        }
    }
    
    public	virtual	void	OnTriggerEnter ( Collider reg) 
    {
        if (enabled && reg.gameObject == airfield && reg01)
            StartCoroutine(Controller.Success(successPanel));
    }
}
