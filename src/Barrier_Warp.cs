/*
 * Teleports bullets between two paired warp pads. A bullet entering one pad is moved to the other
 * pad's position, and the other pad's isWarp flag stops it from sending the bullet straight back.
 */
using UnityEngine;

public class Barrier_Warp : MonoBehaviour {

	public GameObject otherWarp;
	[HideInInspector]public bool isWarp;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Bullet") {
			if (isWarp) {
				return;
			}

			otherWarp.GetComponent<Barrier_Warp> ().isWarp = true;
			Warp (col);
		}
	}

	/// <summary>
	/// When a tank or bullet leaves the pad, the flag is cleared so the pad can warp again.
	/// </summary>
	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "Bullet") {
			isWarp = false;
		}
	}

	void Warp(Collider2D col){
		col.transform.position = otherWarp.transform.position;
	}
}
