using UnityEngine;

public class Barrier : MonoBehaviour {

	public GameObject HitEffect;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Only bullet hits spawn the effect, placed at the bullet's position rather than the contact
	/// point.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Bullet") {
			Instantiate (HitEffect, col.gameObject.transform.position, Quaternion.identity);
		}
	}
}
