using UnityEngine;
public class MeshCombiner : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Combines this object's child meshes for static batching once at start, cutting draw
        // calls.
        StaticBatchingUtility.Combine(gameObject);
    }
}
