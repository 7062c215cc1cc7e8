/*
 * Deactivates its game object three seconds after every enable, using a coroutine started in
 * OnEnable.
 */
using System.Collections;
using UnityEngine;

public class AccIndicator : MonoBehaviour
{
    public virtual void OnEnable()
    {
        StartCoroutine(turnOff());
    }

    public virtual IEnumerator turnOff()
    {
        yield return new WaitForSeconds(3);
        transform.gameObject.SetActive(false);
    }
}
