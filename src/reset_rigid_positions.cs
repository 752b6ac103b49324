/*
 * Returns each assigned falling object to its stored place; other code reaches it through the
 * static instance set in Start.
 */
using UnityEngine;

public class reset_rigid_positions : MonoBehaviour
{
    public static reset_rigid_positions instance;
    public GameObject[] fall_objs;

    void Start()
    {
        instance = this;
    }

    public void reset_position()
    {
        foreach (GameObject obj in fall_objs)
        {
            if (obj)
            {
                // Each listed object needs a rigid_fall component, or this call throws.
                obj.GetComponent<rigid_fall>().reset_transform();
            }
        }
    }
}
