/*
 * Plays the AudioSource's own clip at full volume on each collision, over any sound already
 * playing.
 */
using UnityEngine;

public class DzwiekPoUderzeniu : MonoBehaviour {

	AudioSource AS;

	// Use this for initialization
	void Awake () {

		AS = GetComponent<AudioSource> ();
	
	}
	



	void OnCollisionEnter(Collision collision){
				
		AS.PlayOneShot (AS.clip, 1.0f);


		}




}
