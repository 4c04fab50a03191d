/*
 * Turns the listed objects on when a collider enters a 20-unit trigger sphere and off when any
 * collider leaves. Everything starts off, and null entries are logged and skipped.
 */
using UnityEngine;

[RequireComponent(typeof(SphereCollider))]
public class WlaczWylaczCos : MonoBehaviour
{
	public GameObject[] obiektyDoWlaczaniaIWylaczania;

    void Awake()
    {
    	SphereCollider SC = GetComponent<SphereCollider>();
    	SC.isTrigger = true;
		SC.radius = 20f;
		this.gameObject.isStatic = true;

		// Setting the layer by name lets the layer collision settings decide which colliders reach
		// this trigger.
		gameObject.layer = LayerMask.NameToLayer(StaleGlobalne.layerTriggeryRdzen);
    }

    void Start()
    {
    	OnOff(false);
    }

	void OnTriggerEnter(Collider c)
    {
    	OnOff(true);
	}

	void OnTriggerExit(Collider c)
	{
		OnOff(false);
	}

	void OnOff(bool tf)
	{
		for (int i = 0; i < obiektyDoWlaczaniaIWylaczania.Length; i++)
		{
			if(obiektyDoWlaczaniaIWylaczania[i] != null)
				obiektyDoWlaczaniaIWylaczania[i].SetActive(tf);
			else
				Debug.Log("brakuje obiektu do OnOff");
		}

	}
}
