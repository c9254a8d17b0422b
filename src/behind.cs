/*
 * Destroys the parent of any collider leaving this trigger, one second later.
 */
using UnityEngine;

public class behind : MonoBehaviour
{
    private GameObject road;


    void Start()
    {
        
    }
    void OnTriggerExit(Collider coll)
    {
        Destroy(coll.transform.parent.gameObject, 1);
    }
}
