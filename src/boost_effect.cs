/*
 * Shows or hides the boost particles on request, skipping the call when none are assigned.
 */
using UnityEngine;

public class boost_effect : MonoBehaviour

{
    public GameObject boost_particles;
    public void boost_enable(bool status)
    {
        if (boost_particles)
        {
            boost_particles.SetActive(status);
        }
    }
}
