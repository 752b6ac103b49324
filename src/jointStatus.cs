/*
 * Switches a bridge's rigidbodies between kinematic and physics-driven when an object tagged
 * "PlayerCollider" enters the trigger, with currentStatus choosing the direction.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class jointStatus : MonoBehaviour
{
    public Rigidbody[] BridgeRigidbody;
    public bridgeStatus currentStatus;
    void OnTriggerEnter(Collider col)
    {
        // Only the exact tag "PlayerCollider" counts.
        Regex playerColliderRegex = new Regex("^PlayerCollider$");

        // Match the other object's tag against the pattern.
        if (playerColliderRegex.IsMatch(col.gameObject.tag))
        {
            // In kinematic mode, all bodies are released only while the first is still kinematic,
            // so a later entry does nothing. In rigid mode, every entry makes them all kinematic.
            // BridgeRigidbody needs at least one element.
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

    void BridgeStatus(bool isKinematic)
    {
        for (int ind = 0; ind < BridgeRigidbody.Length; ind++)
        {
            BridgeRigidbody[ind].isKinematic = isKinematic;
        }
    }

    public enum bridgeStatus
    {
        kinematic, rigid
    }
}
