using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: builds the level and plays a short fixed input sequence on it, one line a step.
/// </summary>
public static class Program
{

	public static void Main ()
	{
		Poziom p = new Poziom ();
		Engine.Frame ();
		Debug.Log ("start: scenes " + string.Join (", ", SceneManager.loadedSceneNames) + "; FPS object gone: " + (Object.FindObjectOfType <FPS> () == null) + "; time scale " + Time.timeScale);

		Input.axes ["Vertical"] = 1;
		Graj (0.5f);
		Input.axes ["Vertical"] = 0;
		Debug.Log ("Vertical held 0.5 s: Speed " + p.chodzenie.GetComponent <Animator> ().GetFloat ("Speed"));

		Klik (new Vector3 (400, 326, 0));
		Debug.Log ("click on the torso: " + p.chodzenie.CurrentState + ", torso velocity " + p.tors.velocity);
		Graj (3.5f);
		Debug.Log ("3.5 s later: " + p.chodzenie.CurrentState);

		p.chodzenie.transform.position = p.tesla.position;
		Graj (0.5f);
		Debug.Log ("set down inside the Tesla coil: " + p.chodzenie.CurrentState + ", time scale " + Time.timeScale + ", cel at " + p.cel.position);
	}

	// Plays frames of 1/60 s until the given seconds of game time have passed.
	public static void Graj (float sekundy)
	{
		float koniec = Time.time + sekundy;
		while (Time.time < koniec)
			Engine.Frame ();
	}

	// A left click at a screen point in a 1 ms frame, then 0.02 s of play.
	public static void Klik (Vector3 punkt)
	{
		Input.mousePosition = punkt;
		Input.mouseButtonsDown.Add (0);
		Engine.Frame (0.001f);
		Graj (0.02f);
	}
}
