using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyEffect : MonoBehaviour {

	public float second;

	// Use this for initialization
	void Start () {
		// Removes the effect after second seconds.
		StartCoroutine (DestroyThis ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator DestroyThis(){
		yield return new WaitForSeconds (second);

		Destroy (gameObject);
	}
}
