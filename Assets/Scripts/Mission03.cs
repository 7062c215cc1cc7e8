/*
 * Starts a mission with 75 fuel, no ammo or targets and Airplane.chocked set, then reveals
 * rdyButton after ten seconds.
 */
using UnityEngine;
using System.Collections;

public class Mission03 : MonoBehaviour
{
    public GameObject successPanel;
    public GameObject rdyButton;
    public virtual IEnumerator  Start ()
    {
        Airplane.fuel = 75;
        Airplane.ammo = 0;
        Airplane.targets = 0;
        Airplane.chocked = true;
        
        yield return new WaitForSeconds(10);
        rdyButton.SetActive(true);
    }
}
