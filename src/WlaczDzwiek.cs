/*
 * Unmutes the assigned AudioSource when any collider enters the trigger, and never mutes it again.
 */
using UnityEngine;

public class WlaczDzwiek : MonoBehaviour {
    public AudioSource Sound;
	void OnTriggerEnter()
    {
        Sound.mute = false;
    }
}
