using UnityEngine;

/// <summary>
/// Hands the body to physics while ragdolled: every Rigidbody below the character but the core one on
/// its own object stops being kinematic, and the Animator is off. False gives the body back to it.
/// </summary>
public class RagdollHelper : MonoBehaviour
{

	bool ragdoll;

	public bool ragdolled {
		get {
			return ragdoll;
		}
		set {
			ragdoll = value;

			foreach (Rigidbody r in GetComponentsInChildren <Rigidbody> ()) {
				if (r.gameObject != gameObject)
					r.isKinematic = !value;
			}

			GetComponent <Animator> ().enabled = !value;
		}
	}
}
