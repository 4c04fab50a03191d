/*
 * Checks the game's behaviour through the frame loop. xUnit makes a new Zadania for each test, so
 * each test gets a fresh Poziom, cleared input axes and one frame played before it starts. The
 * tests move the hero, click or set axes, play game time with Program.Graj, and then assert on the
 * state, the Animator, rigidbodies and the time settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// One test a job, on the example's level, through the game's scripts and the frame loop.
public class Zadania
{

	/// <summary>
	/// A field initializer runs before the constructor body, so the level exists before the input
	/// is cleared and the first frame runs.
	/// </summary>
	readonly Poziom p = new Poziom ();

	public Zadania ()
	{
		// The axes are static and would otherwise keep the values set by an earlier test.
		Input.axes.Clear ();
		// The tests that check the FPS object and the loaded scenes assert without playing a
		// frame, so they rely on this one.
		Engine.Frame ();
	}

	Animator Anim => p.chodzenie.GetComponent <Animator> ();
	StanRagdolla Stan => p.chodzenie.CurrentState;

	// Sets the hero down at a point, as its walk would carry it, and plays on.
	void Idz (Vector3 gdzie, float sekundy = 0.05f)
	{
		// A teleport, so any trigger that responds does so during the frames played next.
		p.chodzenie.transform.position = gdzie;
		Program.Graj (sekundy);
	}

	/// <summary>
	/// Passes when the two points lie less than 0.001 apart, and the message shows both.
	/// </summary>
	static void Blisko (Vector3 oczekiwany, Vector3 wynik) => Assert.True ((oczekiwany - wynik).magnitude < 0.001f, oczekiwany + " != " + wynik);

	[Fact]
	public void CienNadJednymCelemSrodkiemDwochLubDrugim ()
	{
		CelujCieniemPodNogi pierwszy = new GameObject ("Cien0").AddComponent <CelujCieniemPodNogi> ();
		pierwszy.cien = pierwszy.transform;
		pierwszy.doCzegoPrzyczepic0 = p.lewaStopa;
		CelujCieniemPodNogi drugi = new GameObject ("Cien2").AddComponent <CelujCieniemPodNogi> ();
		drugi.cien = drugi.transform;
		drugi.doCzegoPrzyczepic1 = p.prawaStopa;
		// Each of these shadows has only one target, so each is expected to sit right on that
		// foot.
		Engine.Frame ();

		Blisko (new Vector3 (0, 1.6f, 0), p.cien.position);
		Blisko (Vector3.down, p.cien.forward);
		Blisko (p.lewaStopa.position, pierwszy.transform.position);
		Blisko (p.prawaStopa.position, drugi.transform.position);
	}

	[Fact]
	public void OsieUstawiajaSpeedIDirectionAMartwaStrefaZostawiaOstatnie ()
	{
		// Each row holds Vertical, Horizontal, expected Speed and expected Direction. The rows run
		// in order: 0.05 on both axes keeps the previous row's 1 and 0.5, while 0 on both sets 0
		// and 0.
		foreach (float[] osie in new[] { new[] { 1, -0.5f, 1, -0.5f }, new[] { 1, 0.5f, 1, 0.5f }, new[] { 0.05f, 0.05f, 1, 0.5f }, new[] { 0, 0, 0, 0f } }) {
			Input.axes ["Vertical"] = osie [0];
			Input.axes ["Horizontal"] = osie [1];
			Program.Graj (0.1f);
			Assert.Equal (osie [2], Anim.GetFloat ("Speed"));
			Assert.Equal (osie [3], Anim.GetFloat ("Direction"));
		}
	}

	[Fact]
	public void KlikPrzewracaPchaTrafionaCzescIPo3sWstaje ()
	{
		// A click at the screen corner hits nothing in the default mask, so the hero keeps
		// walking.
		Program.Klik (new Vector3 (0, 0, 0));
		Assert.Equal (StanRagdolla.zywyChodzacy, Stan);

		// This point hits the torso, and the torso is then pushed along the click ray.
		Program.Klik (new Vector3 (400, 326, 0));
		Program.Graj (0.5f);
		Assert.Equal (StanRagdolla.zywyLezacy, Stan);
		Assert.False (Anim.enabled);
		Blisko (Camera.main.ScreenPointToRay (new Vector3 (400, 326, 0)).direction, p.tors.velocity.normalized);
		// 5 a step for the 0.25 s of 0.02 s steps.
		Assert.InRange (p.tors.velocity.magnitude, 60, 75);

		// The click's 0.021 s plus 0.5 s plus 2.6 s gives about 3.1 s, past the 3 s needed to get
		// up.
		Program.Graj (2.6f);
		Assert.Equal (StanRagdolla.zywyChodzacy, Stan);
		Assert.True (p.tors.isKinematic && Anim.enabled);

		// The ground has no rigidbody to push.
		p.chodzenie.mask = -1;
		// With every layer in the mask, the same corner click that missed before now knocks the
		// hero down.
		Program.Klik (default);
		Assert.Equal (StanRagdolla.zywyLezacy, Stan);
	}

	[Fact]
	public void ZejscieZKrawedziPrzewracaIPo3sWstaje ()
	{
		// Past the floor's edge at x 10.
		Idz (new Vector3 (12, 1.5f, 0));
		Assert.Equal (StanRagdolla.zywyPoUpadku, Stan);
		Assert.False (p.tors.isKinematic || Anim.enabled);

		// 0.05 s plus 3 s on the ground is enough to get back up.
		Idz (new Vector3 (0, 1.5f, 0), 3f);
		Assert.Equal (StanRagdolla.zywyChodzacy, Stan);
		Assert.True (p.tors.isKinematic && Anim.enabled);
	}

	[Fact]
	public void SmiercZabijaNaZawszeWZwolnionymTempie ()
	{
		Idz (p.smierc.position);
		Assert.Equal (StanRagdolla.martwy, Stan);
		// The tuple compares the time scale, fixed step and solver iterations in one assert.
		Assert.Equal ((0.3f, 0.0075f, 100), (Time.timeScale, Time.fixedDeltaTime, Physics.solverIterationCount));
		Assert.False (p.tors.isKinematic || Anim.enabled);

		// A second hit or a click on the dead hero changes nothing.
		Time.timeScale = 1;
		GameObject pocisk = new GameObject ("Pocisk(Clone)");
		pocisk.AddComponent <SphereCollider> ().isTrigger = true;
		pocisk.transform.position = p.chodzenie.transform.position;
		Program.Graj (0.05f);
		// The time scale was set back to 1 and stays there, so the slowdown is not applied again.
		Assert.Equal (1, Time.timeScale);
		p.chodzenie.mask = -1;
		Program.Klik (default);
		Assert.Equal (StanRagdolla.martwy, Stan);
	}

	[Fact]
	public void MinaZabijaIOdpychaCialaWZasiegu ()
	{
		Idz (p.mina.position);
		Assert.Equal (StanRagdolla.martwy, Stan);
		Assert.True (p.tors.velocity.y > 0);
		// The feet sit at x -0.2 and 0.2 from the hero, so each is pushed outward on its own side.
		Assert.True (p.lewaStopa.GetComponent <Rigidbody> ().velocity.x < 0);
		Assert.True (p.prawaStopa.GetComponent <Rigidbody> ().velocity.x > 0);
	}

	[Fact]
	public void DrutyWiotczejaPrzyWejsciuISztywniejaPrzyWyjsciu ()
	{
		// Collected first: the trigger itself has no Rigidbody, so this finds the three wires.
		Rigidbody[] druty = p.druty.GetComponentsInChildren <Rigidbody> ();
		Idz (p.druty.position);
		Assert.All (druty, d => Assert.False (d.isKinematic));
		Idz (new Vector3 (0, 1.5f, 0));
		Assert.All (druty, d => Assert.True (d.isKinematic));
	}

	[Fact]
	public void UderzenieGraDzwiek ()
	{
		Idz (p.skrzynia.position);
		Assert.Equal (new[] { p.dzwiekSkrzyni.clip }, p.dzwiekSkrzyni.played);
	}

	[Fact]
	public void ObiektFPSNiszczySiePrzyPobudce ()
	{
		Assert.Null (Object.FindObjectOfType <FPS> ());
	}

	[Fact]
	public void TeslaChwytaToCoWchodziIZabija ()
	{
		// One second at time scale 1 with the default rate of 8 gives 8 redraws.
		Assert.Equal (8, Rysowania ());
		Blisko (p.cel.position, p.blyskawica.GetPosition (p.blyskawica.positionCount - 1));

		Idz (p.tesla.position, 0.1f);
		// About 32 redraws, four times the rate before the hero entered.
		Assert.InRange (Rysowania (), 31, 33);
		// The caught hero is moved to the bolt's end.
		Blisko (p.chodzenie.transform.position, p.cel.position);
		Assert.Equal (StanRagdolla.martwy, Stan);
		Assert.Equal (0.3f, Time.timeScale);
	}

	// How many times the bolt is drawn anew in a second of game time.
	int Rysowania ()
	{
		int ile = 0;
		// A second of game time, so a slowed time scale spreads it over more frames.
		float koniec = Time.time + 1;
		while (Time.time < koniec) {
			Vector3 punkt = p.blyskawica.GetPosition (1);
			Engine.Frame ();
			// Every redraw moves the inner points by a random offset, so a changed point 1 counts
			// as one redraw.
			if (p.blyskawica.GetPosition (1) != punkt)
				ile++;
		}
		return ile;
	}

	[Fact]
	public void WejscieWlaczaDzwiek ()
	{
		Idz (p.wlaczDzwiek.position);
		Assert.False (p.wyciszony.mute);
	}

	[Fact]
	public void ObiektyWidoczneGdyCosJestWZasiegu ()
	{
		Assert.All (p.pokazywane, o => Assert.False (o.activeSelf));
		Idz (new Vector3 (0, 1.5f, 25));
		Assert.All (p.pokazywane, o => Assert.True (o.activeSelf));

		// One exit hides them, though the rest of the hero is still inside.
		p.lewaStopa.position = new Vector3 (0, 0.6f, -20);
		Program.Graj (0.05f);
		Assert.All (p.pokazywane, o => Assert.False (o.activeSelf));
	}

	[Fact]
	public void BazaLadujeSieDodatkowoNaStarcie ()
	{
		// The order shows Baza was loaded on top of Poziom.
		Assert.Equal (new[] { "Poziom", "Baza" }, SceneManager.loadedSceneNames);
	}

	[Fact]
	public void ObiektNiszczySiePoSwoimCzasieGry ()
	{
		new GameObject ("Odlamek").AddComponent <ZniszczMnie> ();
		Program.Graj (2.9f);
		Assert.NotNull (Object.FindObjectOfType <ZniszczMnie> ());
		Program.Graj (0.2f);
		// The object is gone between 2.9 s and 3.1 s of game time.
		Assert.Null (Object.FindObjectOfType <ZniszczMnie> ());
	}
}
