using UnityEngine;

public class ZniszczMnie : MonoBehaviour {
    public float poJakimCzasieZniszczyc = 3f;
    float czasStop;
	// Use this for initialization
	void Start () {
        // Time.time is scaled, so slow motion lengthens the lifetime.
        czasStop = Time.time + poJakimCzasieZniszczyc;
    }

	// Update is called once per frame
	void LateUpdate () {
		if(czasStop < Time.time)
        {
            Destroy(gameObject);
        }
	}
}
