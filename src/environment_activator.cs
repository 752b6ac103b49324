/*
 * When an object tagged Player enters this trigger, the upcoming_objects group is switched on;
 * leaving the trigger changes nothing.
 */
using UnityEngine;

public class environment_activator : MonoBehaviour

{
    public GameObject disable_objects;
    public GameObject upcoming_objects;

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.CompareTag("Player"))
        {
            if (upcoming_objects)
            {
                upcoming_objects.SetActive(true);
            }
        }
    }
}
