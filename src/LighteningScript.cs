using UnityEngine;

/// <summary>
/// Draws the lightning bolt as a jagged line from this object to cel, anew framesPerSecond times a
/// second of game time.
/// </summary>
public class LighteningScript : MonoBehaviour
{

	public Transform cel;
	public float framesPerSecond = 8f;

	const int iloscPunktow = 6;
	const float rozrzut = 0.3f;

	LineRenderer linia;
	float czasOdRysowania;

	void Start ()
	{
		linia = GetComponent <LineRenderer> ();
		linia.positionCount = iloscPunktow;
	}

	void Update ()
	{
		czasOdRysowania += Time.deltaTime;
		if (czasOdRysowania < 1f / framesPerSecond)
			return;

		// The remainder is kept, so the rate holds even when it is not a whole number of frames.
		czasOdRysowania %= 1f / framesPerSecond;

		Vector3 poczatek = transform.position;
		Vector3 krok = (cel.position - poczatek) / (iloscPunktow - 1);
		linia.SetPosition (0, poczatek);
		for (int i = 1; i < iloscPunktow - 1; i++) {
			linia.SetPosition (i, poczatek + krok * i + new Vector3 (Random.Range (-rozrzut, rozrzut), Random.Range (-rozrzut, rozrzut), Random.Range (-rozrzut, rozrzut)));
		}
		linia.SetPosition (iloscPunktow - 1, cel.position);
	}

	public void SetFramesPerSecond (float fps)
	{
		framesPerSecond = fps;
	}
}
