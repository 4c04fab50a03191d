/*
 * Loads the scene named Baza additively on start, so the current scene stays loaded.
 */
using UnityEngine;

public class ZaladujBaze : MonoBehaviour {

	// Use this for initialization
	void Start () {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Baza", UnityEngine.SceneManagement.LoadSceneMode.Additive);
    }
}
