/*
 * When a collider enters the trigger, it makes the Chodzenie object ragdoll, runs the lightning at
 * 32 fps and has the target follow that collider's transform in each LateUpdate. When
 * Time.timeScale equals the living slow-motion value, the lightning drops to 8 fps and the target
 * goes back to its start position for that frame.
 */
using UnityEngine;

public class Tesla : MonoBehaviour
{
    public Transform cel;
    Transform bohater;
    Vector3 defaultowaPozycja;
    Chodzenie ch;
    LighteningScript ls;
    bool zmiana = false;

	// Use this for initialization
	void Start ()
    {
        ls = GetComponentInChildren<LighteningScript>();
        defaultowaPozycja = cel.position;
        ZnajdzChodzenie();

    }

    void ZnajdzChodzenie()
    {
        ch = FindObjectOfType<Chodzenie>();
    }

    void OnTriggerEnter(Collider c)
    {
        if(cel==null)
        {
            return;
        }

        zmiana = false;

        if(ls!=null)
            ls.SetFramesPerSecond(32f);
        else
            Debug.Log("nie mozna sterowac szybkoascia blyskawic");

        bohater = c.transform;
        // Looks Chodzenie up again in case none existed when Start ran.
        if (ch == null)
            ZnajdzChodzenie();

        if (ch != null)
            ch.ZrobRagdoll();
        else
            Debug.Log("cos nie moge ragdolla zrobic");
    }

    void LateUpdate()
    {
        // The comparison is exact, so it matches only when timeScale holds exactly that constant.
        // The zmiana flag limits the reset to once per trigger entry, and on later frames the else
        // branch resumes following.
        if (zmiana == false && Time.timeScale == StaleGlobalne.doIluSpowolnicZaZycia)
        {
            zmiana = true;


            if (ls != null)
                ls.SetFramesPerSecond(8f);
            else
                Debug.Log("nie mozna sterowac szybkoascia blyskawic");

            cel.position = defaultowaPozycja;
        }
        else
        {
            if (bohater != null)
                cel.position = bohater.position;
        }
    }
}
