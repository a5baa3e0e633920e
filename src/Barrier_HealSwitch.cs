using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Alternates with another switch: after switchTime this object hides itself and activates the
/// other, which then starts its own timer.
/// </summary>
public class Barrier_HealSwitch : MonoBehaviour {

	public float switchTime;
	public Barrier_HealSwitch another;
	public bool isFirst;

	[HideInInspector]public bool isSwitch;

	// Use this for initialization
	void Start () {
		// Only the switch marked first starts the cycle; the partner waits until it is activated
		// and flagged.
		if (isFirst) {
			isSwitch = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (isSwitch) {
			isSwitch = false;
			StartCoroutine (Switch ());
		}
	}

	public IEnumerator Switch(){
		yield return new WaitForSeconds (switchTime);

		//next
		another.gameObject.SetActive (true);
		// The flag is set after activation so the partner's Update sees it and starts its own
		// coroutine.
		another.isSwitch = true;

		//this one
		this.gameObject.SetActive (false);

	}
}
