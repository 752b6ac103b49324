/*
 * Lets an object drop while the player stays in contact with it, and can put it back in place.
 */
using UnityEngine;

public class rigid_fall : MonoBehaviour
{
    /// <summary>
    /// x, y and z are the local position that reset_transform restores.
    /// </summary>
    public float x;
    public float y;
    public float z;
    void OnCollisionExit(Collision col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
        }
    }
    void OnCollisionStay(Collision coll)
    {
        Debug.Log("coll");
        if (coll.gameObject.CompareTag("Player"))
        {
            fall_obj();
        }
    }
    void fall_obj()
    {
        // Turning gravity on and clearing the constraints lets the body fall.
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    }

    public void reset_transform()
    {
        gameObject.GetComponent<Rigidbody>().useGravity = false;
        // The rotation is reset as well, then all constraints are frozen so the object holds still
        // until the next contact.
        transform.localPosition = new Vector3(x, y, z);
        transform.localRotation = Quaternion.identity;
        freez_rig();
    }

    void freez_rig()
    {
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
    }
}
