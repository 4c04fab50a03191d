/*
 * Keeps the cien transform hanging jakWysokoNadObiektem above a point taken from one or two anchor
 * transforms, turned to face straight down. Start picks the anchor case once, and LateUpdate moves
 * cien after the frame's other updates.
 */
using UnityEngine;

public class CelujCieniemPodNogi : MonoBehaviour
{

	public Transform cien;
	public Transform doCzegoPrzyczepic0;
	public Transform doCzegoPrzyczepic1;

	public float jakWysokoNadObiektem;


    /// <summary>
    /// Anchor case from Start: 0 for only the first anchor, 1 for both, 2 for only the second.
    /// </summary>
    int nrPoz;

	// Use this for initialization
	void Start ()
	{
		if (doCzegoPrzyczepic0 != null && doCzegoPrzyczepic1 == null) {
			nrPoz = 0;
		}
		
		if (doCzegoPrzyczepic0 != null && doCzegoPrzyczepic1 != null) {
			nrPoz = 1;
		}
		
		if (doCzegoPrzyczepic0 == null && doCzegoPrzyczepic1 != null) {
			nrPoz = 2;
		}
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
        Vector3 target = transform.position;


        if (nrPoz == 0)
        {
            target = doCzegoPrzyczepic0.position;
        }

        if (nrPoz == 1)
        {
            // Midpoint of both anchors, e.g. y 0 and y 2 give y 1.
            target = ((doCzegoPrzyczepic0.position + doCzegoPrzyczepic1.position)/2);
        }

        if (nrPoz == 2)
        {
            target = doCzegoPrzyczepic1.position;
        }

            
        cien.position = target + Vector3.up * jakWysokoNadObiektem;
		// Looking one unit below target points cien straight down.
		cien.LookAt (target - Vector3.up );

	}
}
