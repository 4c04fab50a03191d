/*
 * Keeps every child rigidbody kinematic except while something is inside this trigger. During that
 * time they simulate with a finer fixed time step, and leaving restores the default step and
 * freezes them again.
 */
using UnityEngine;

public class DrutyOnOff : MonoBehaviour
{

	Rigidbody[] rb;
	// Use this for initialization
	void Start ()
	{

		rb = GetComponentsInChildren <Rigidbody> ();


		foreach (Rigidbody r in rb) {

			r.isKinematic = true;
		}

				
	}

	void OnTriggerEnter ()
	{


		Time.fixedDeltaTime = 0.0075f;

		foreach (Rigidbody r in rb) {
			r.isKinematic = false;
		}
	}

	void OnTriggerExit ()
	{
		UsztywnijDruty ();


	}

	public void UsztywnijDruty ()
	{
		Time.fixedDeltaTime = StaleGlobalne.timeStepDefault;



		foreach (Rigidbody r in rb) {
			r.isKinematic = true;
		}
	}
}
