/*
 * Sends a piece along its own x axis, turned by the rotation it spawned with, and spawns effect
 * where it hits a Player-tagged object.
 */
using UnityEngine;

public class DebrisBullet : MonoBehaviour {

	public float speed;
	public GameObject bullet;
	public GameObject effect;

	Vector3 velocity;

	// Use this for initialization
	void Start () {
		velocity = gameObject.transform.rotation * new Vector3 (speed, 0, 0);
		GetComponent<Rigidbody2D> ().velocity = velocity;
	}

	// Update is called once per frame
	void Update () {
		
	}


	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Player") {
			
			Instantiate (effect, transform.position, Quaternion.identity);
		}
	}
}
