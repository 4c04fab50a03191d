using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Walks on input and falls into a ragdoll on a click, on stepping off an edge, or on a trigger. It
/// gets back up after a delay unless it is dead.
/// </summary>
public class Chodzenie : MonoBehaviour
{

	[HideInInspector]
	public StanRagdolla
		CurrentState;		// The different states of the character.

	Animator anim;				// Reference to the Animator component.

	public LayerMask mask = -1;
	public LayerMask mask2 = -1;

	[HideInInspector]
	float
		impactEndTime;				// Time when the current impact force will cease to take effect.

	float
		impactWstan;				// Time when the character gets back up.



	Rigidbody
		impactTarget;				// Reference to the specific body part receiving the impact.

	Rigidbody
		rdzenRB;				// Another reference to a body part.

	Vector3
		impact;						// Vector to be stored when applying impact force.
	[HideInInspector]
	public RagdollHelper
		helper;						// Reference to the RagdollHelper script.

	[HideInInspector]
	public Transform CachedTransform;				// Reference to the Transform component.

	public Transform
		LewaStopa;
	public Transform prawaStopa;
	Transform tmpStopa;

	bool klik;					// A click seen in Update, for the next physics step.

	void Update ()
	{
		klik |= Input.GetMouseButtonDown(0);
	}

	// Use this for initialization
	void Start ( )
	{

		CachedTransform = transform;
		rdzenRB = GetComponent <Rigidbody> ();				// Store a reference to the rigidbody.
		// These are global settings shared with every script, and ZrobRagdoll and DrutyOnOff
		// change them later.
		Time.timeScale = StaleGlobalne.doIluSpowolnicZaZycia;
		Time.fixedDeltaTime = StaleGlobalne.timeStepDefault;

		Physics.solverIterationCount = StaleGlobalne.defaultSolverIterationCount;


		helper = GetComponent <RagdollHelper> ();					// Store a reference to RagdollHelper
		anim = GetComponent <Animator> ();
	}
	
	
	// FixedUpdate is called once per frame on a consistent interval - its interval is set in the Project Settings (Default = 0.02)
	void FixedUpdate ()
	{
		Ray r = new Ray ();

		RaycastHit hit = new RaycastHit ();


		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				r = Camera.main.ScreenPointToRay (touch.position);
			}
		}


		if (klik)
        {
            klik = false;
            r = Camera.main.ScreenPointToRay (Input.mousePosition);
            // A click only counts on a living character, when a ray of at most 100 units hits something on mask.
            if (CurrentState != StanRagdolla.martwy && Physics.Raycast (r, out hit, 100f, mask.value ))
            {
                rdzenRB.isKinematic = true;

				helper.ragdolled = true;
				CurrentState = StanRagdolla.zywyLezacy;

                impactTarget = hit.rigidbody;
                impact = r.direction * 5.0f;
                // The push lasts 0.25 s and standing up waits until 3 s, well after the push ends.
                impactEndTime = Time.time + 0.25f;
                impactWstan = Time.time + 3.0f;
            }
        }

		switch (CurrentState) {
			case StanRagdolla.zywyChodzacy:

			// Only the lower foot is checked for ground.
			if (LewaStopa.position.y > prawaStopa.position.y) {
				tmpStopa = prawaStopa;
			} else {
				tmpStopa = LewaStopa;
			}



            // The ray starts 0.3 above the foot and reaches 1.0 down, so no ground within 0.7
            // below the foot counts as an edge.
            r = new Ray (new Vector3 (tmpStopa.position.x, tmpStopa.position.y + 0.3f, tmpStopa.position.z), Vector3.down);
            Debug.DrawRay (new Vector3 (tmpStopa.position.x, tmpStopa.position.y + 0.3f, tmpStopa.position.z), Vector3.down, Color.blue);

            if (Physics.Raycast (r, out hit, 1.0f, mask2.value ))
            {
            }
            else
            {

				rdzenRB.isKinematic = true;

				helper.ragdolled = true;
				CurrentState = StanRagdolla.zywyPoUpadku;


				impactWstan = Time.time + 3.0f;

				// Leaves early, so no walking input is applied on the step the fall starts.
				break;


            } 


		float v = CrossPlatformInputManager.GetAxis ("Vertical");
		float h = CrossPlatformInputManager.GetAxis ("Horizontal");

		if (v > 0.1 || v < -0.1 || v == 0)
			anim.SetFloat ("Speed", v);
		if (h > 0.1f || h < -0.1f || h == 0)
			anim.SetFloat ("Direction", h);


		break;

				

			case StanRagdolla.zywyPoUpadku:
				if (Time.time > impactWstan)
				{


					CurrentState = StanRagdolla.zywyChodzacy;
					helper.ragdolled = false;
					

				}



			break;
						
			
			case StanRagdolla.zywyLezacy:
				if (Time.time < impactEndTime && impactTarget != null)
				{
						// VelocityChange ignores mass and is applied on every physics step until
						// impactEndTime.
						impactTarget.AddForce (impact, ForceMode.VelocityChange);
				}
				else if (Time.time > impactWstan)
				{

					CurrentState = StanRagdolla.zywyChodzacy;
					helper.ragdolled = false;

				}

			break;
								
		}


			
		}
				
		
		void OnTriggerEnter (Collider col)
		{
	
		// Matched by object name, and spawned bullets carry the "(Clone)" suffix.
		switch (col.gameObject.name) {
			case "Pocisk(Clone)":
				ZrobRagdoll();

				break;
		case "Mina":
			ZrobRagdoll();

			float blastRadius = 2f;

			Vector3 pos = transform.position;
			Collider[] hitColliders = Physics.OverlapSphere(pos, blastRadius);
			foreach (Collider obiekt in hitColliders){
				Rigidbody rbx = obiekt.GetComponent<Rigidbody>();
				if (rbx != null)
				{
					// Pushes every rigidbody within 2 units, including the character's own, with
					// upward modifier 3.
					rbx.AddExplosionForce(50000, pos, blastRadius, 3.0f);
				}

			}

			break;

		case "Smierc":
				
			ZrobRagdoll();
				
				break;
		}
				
		}
	

		void OnTriggerExit (Collider col)
	
		{
				
		}
		
		public void ZrobRagdoll ()
		{
		// martwy is final, since no state leads out of it, and repeat hits do nothing.
		if (CurrentState == StanRagdolla.martwy) {
			return;
		}

				
					anim.enabled = false;

		// Slow motion with a smaller physics step and more solver iterations for the ragdoll.
		Physics.solverIterationCount = StaleGlobalne.smiercSolverIterationCount;
		Time.timeScale = StaleGlobalne.doIluSpowolnicPoSmierci;
						
		Time.fixedDeltaTime = StaleGlobalne.timeStepTriggerTurret;



					helper.ragdolled = true;
					CurrentState = StanRagdolla.martwy;
					rdzenRB.isKinematic = true;
				
		}
	
}
