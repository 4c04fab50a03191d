/*
 * Shows the frame rate, scaled by Time.timeScale, and the fixed time step in a Text. The text
 * turns green at 30 or more and red below, but Awake destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour {

	Text txt;

	 float deltaTime = 0.0f;
	 float fps  = 0.0f;

	void Awake(){
		Destroy (gameObject);
	}

	void Start () {

		txt = GetComponent <Text>();
	
		}



	void Update () {

		
				deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		fps = 1.0f / Time.smoothDeltaTime * Time.timeScale;



		// The colour only switches from red or green, so any other starting colour is kept.
		if (fps >= 30.0 && txt.color == Color.red ) {
				txt.color = Color.green;
		} else if (fps < 30.0 && txt.color == Color.green ){
				txt.color = Color.red;
		
		}


		if (fps < 100) {

			// Values under 100 get a leading zero, e.g. 45 shows as FPS: 045.
			txt.text = "FPS: 0" + ((int)(fps)).ToString () ;
		
		} else {
			
			txt.text = "FPS: " + ((int)(fps)).ToString () ;
		}

		txt.text += "\n" + Time.fixedDeltaTime;
				
	}
		
	}
