/*
 * Builds the test level in code: it loads the Poziom scene, then creates each object by name at a
 * fixed world position, adds the game's components and links their fields. Obiekt makes every
 * object, and Wyzwalacz and Czesc build on it for trigger spheres and the hero's body parts. The
 * public fields keep the pieces the example and the tests reach.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The level a scene would hold: a fresh scene with the game's scripts and their inspector values,
/// each piece apart from the others.
/// </summary>
public class Poziom
{

	public Chodzenie chodzenie;
	public Rigidbody tors;
	public Transform lewaStopa, prawaStopa, cien, tesla, cel, mina, smierc, druty, skrzynia, wlaczDzwiek;
	public LineRenderer blyskawica;
	public AudioSource dzwiekSkrzyni, wyciszony;
	public GameObject[] pokazywane;

	public Poziom ()
	{
		SceneManager.LoadScene ("Poziom", LoadSceneMode.Single);
		Obiekt ("Main Camera", 0, 1, -10).AddComponent <Camera> ();
		// The box spans -10 to 10 in x and z and -0.5 to 0.5 in y, so a hero set down at x 12
		// stands past its edge.
		Obiekt ("Podloga", 0, 0, 0).AddComponent <BoxCollider> ().size = new Vector3 (20, 1, 20);

		GameObject bohater = Obiekt ("Bohater", 0, 1.5f, 0);
		bohater.layer = LayerMask.NameToLayer (StaleGlobalne.layerTriggeryBohater);
		BoxCollider rdzen = bohater.AddComponent <BoxCollider> ();
		rdzen.size = new Vector3 (1, 1.6f, 1);
		rdzen.isTrigger = true;
		bohater.AddComponent <Rigidbody> ().isKinematic = true;
		bohater.AddComponent <Animator> ();
		bohater.AddComponent <RagdollHelper> ();
		chodzenie = bohater.AddComponent <Chodzenie> ();
		// One bit per layer: if the layer index were 8, the mask would be 1 << 8 = 256.
		chodzenie.mask = 1 << LayerMask.NameToLayer (StaleGlobalne.layerBohater);
		chodzenie.mask2 = 1 << LayerMask.NameToLayer ("Default");
		tors = Czesc ("Tors", 0, 1.5f, bohater).GetComponent <Rigidbody> ();
		tors.gameObject.AddComponent <BoxCollider> ();
		chodzenie.LewaStopa = lewaStopa = Czesc ("LewaStopa", -0.2f, 0.6f, bohater);
		chodzenie.prawaStopa = prawaStopa = Czesc ("prawaStopa", 0.2f, 0.6f, bohater);
		// The chained assignment gives both feet the same 0.05 radius.
		lewaStopa.gameObject.AddComponent <SphereCollider> ().radius = prawaStopa.gameObject.AddComponent <SphereCollider> ().radius = 0.05f;

		CelujCieniemPodNogi celuj = Obiekt ("Cien", 0, 0, 0).AddComponent <CelujCieniemPodNogi> ();
		// The component moves its own transform, which is also exposed here as cien.
		cien = celuj.cien = celuj.transform;
		celuj.doCzegoPrzyczepic0 = lewaStopa;
		celuj.doCzegoPrzyczepic1 = prawaStopa;
		// With the feet at (-0.2, 0.6, 0) and (0.2, 0.6, 0), the tests expect the shadow at their
		// midpoint raised by 1, which is (0, 1.6, 0), facing down.
		celuj.jakWysokoNadObiektem = 1;

		tesla = Wyzwalacz ("Tesla", -6, 6);
		cel = Obiekt ("Cel", -6, 4, 6).transform;
		tesla.gameObject.AddComponent <Tesla> ().cel = cel;
		// A child of the coil, so the bolt's line runs from y 2.5 up to cel at y 4.
		GameObject piorun = Obiekt ("Blyskawica", -6, 2.5f, 6, tesla);
		blyskawica = piorun.AddComponent <LineRenderer> ();
		piorun.AddComponent <LighteningScript> ().cel = cel;

		mina = Wyzwalacz ("Mina", 4, 4);
		smierc = Wyzwalacz ("Smierc", -4, 4);

		druty = Wyzwalacz ("Druty", 4, -4);
		for (int i = 0; i < 3; i++)
			Obiekt ("Drut", 4, 2 + i * 0.2f, -4, druty).AddComponent <Rigidbody> ();
		druty.gameObject.AddComponent <DrutyOnOff> ();

		skrzynia = Obiekt ("Skrzynia", -4, 1.5f, -4).transform;
		skrzynia.gameObject.AddComponent <BoxCollider> ();
		dzwiekSkrzyni = skrzynia.gameObject.AddComponent <AudioSource> ();
		// A clip is set so a hit has one to play, and the tests check that this clip is the one
		// played.
		dzwiekSkrzyni.clip = new AudioClip ();
		skrzynia.gameObject.AddComponent <DzwiekPoUderzeniu> ();

		wlaczDzwiek = Wyzwalacz ("Muzyka", 7, 0);
		wyciszony = wlaczDzwiek.gameObject.AddComponent <AudioSource> ();
		// Starts muted, and WlaczDzwiek receives this same source through Sound.
		wyciszony.mute = true;
		wlaczDzwiek.gameObject.AddComponent <WlaczDzwiek> ().Sound = wyciszony;

		pokazywane = new[] { Obiekt ("Lampa", -2, 1.5f, 40), Obiekt ("Lampa", 2, 1.5f, 40) };
		Obiekt ("Rdzen", 0, 1.5f, 40).AddComponent <WlaczWylaczCos> ().obiektyDoWlaczaniaIWylaczania = pokazywane;

		Obiekt ("ZaladujBaze", 0, 0, 0).AddComponent <ZaladujBaze> ();
		GameObject fps = Obiekt ("FPS", 0, 0, 0);
		fps.AddComponent <Text> ();
		fps.AddComponent <FPS> ();
	}

	static GameObject Obiekt (string nazwa, float x, float y, float z, Transform rodzic = null)
	{
		GameObject g = new GameObject (nazwa);
		// The parent is set before the world position, so the given coordinates are world ones
		// even for a child, and a null parent leaves the object at the scene root.
		g.transform.parent = rodzic;
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}

	// A trigger sphere, clear of the ground.
	static Transform Wyzwalacz (string nazwa, float x, float z)
	{
		// A centre at y 1.5 with radius 0.8 spans y 0.7 to 2.3, above the floor's top at 0.5.
		SphereCollider kula = Obiekt (nazwa, x, 1.5f, z).AddComponent <SphereCollider> ();
		kula.radius = 0.8f;
		kula.isTrigger = true;
		return kula.transform;
	}

	// A body part on the hero's layer, kinematic until the ragdoll frees it.
	static Transform Czesc (string nazwa, float x, float y, GameObject bohater)
	{
		// The coordinates are world ones at z 0, so with the hero at y 1.5 a foot at y 0.6 sits
		// 0.9 below its centre.
		GameObject g = Obiekt (nazwa, x, y, 0, bohater.transform);
		g.layer = LayerMask.NameToLayer (StaleGlobalne.layerBohater);
		g.AddComponent <Rigidbody> ().isKinematic = true;
		return g.transform;
	}
}
