using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// Toggles a bridge between kinematic and physics-driven when the player collider passes this
/// trigger.
/// </summary>
public class jointStatus : MonoBehaviour
{
    public Rigidbody[] BridgeRigidbody;
    public bridgeStatus currentStatus;
    void OnTriggerEnter(Collider col)
    {
        // The other object's tag is used as the regex pattern and matched against
        // "PlayerCollider", so any tag that matches within that text, not only an exact tag,
        // counts.
        Regex webNameRegex = new Regex(col.gameObject.tag);

        // Match the pattern against the string.
        if (webNameRegex.IsMatch("PlayerCollider"))
        {
            // Only the first rigidbody is checked; an empty array throws here.
            if (BridgeRigidbody[0].isKinematic && currentStatus == bridgeStatus.kinematic)
            {
                BridgeStatus(false);
            }
            else if (currentStatus == bridgeStatus.rigid)
            {
                BridgeStatus(true);
            }
        }
    }

    void BridgeStatus(bool isStatus)
    {
        for (int ind = 0; ind < BridgeRigidbody.Length; ind++)
        {
            BridgeRigidbody[ind].isKinematic = isStatus;
        }
    }

    public enum bridgeStatus
    {
        kinematic, rigid
    }
}
