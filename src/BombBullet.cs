/*
 * Gives a bullet a timed burst. Start copies speed and angle from the BulletController on the same
 * object and launches the bullet. After time seconds, or on its first collision, it spawns four
 * copies of bullet around itself and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BombBullet : MonoBehaviour {

	public float time;
	public GameObject bullet;
	public GameObject effect;

	bool isShot;
	float speed;
	float z;


	// Use this for initialization
	void Start () {
		isShot = GetComponent<BulletController>().isShot;
		speed = GetComponent<BulletController>().speed;
		z = GetComponent<BulletController>().rot_z;

		Move ();

		StartCoroutine (TimeBomb ());
	}


	void Update () {
	}

	void Move(){
		if (isShot) {
			return;
		}

		// rot_z counts from straight up, so adding 90 degrees turns it into a standard angle; e.g.
		// z = 0 gives a velocity of (0, speed).
		float rot = z * Mathf.Deg2Rad + Mathf.PI / 2;
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (speed*Mathf.Cos(rot),speed*Mathf.Sin (rot));

		isShot = true;
	}

	IEnumerator TimeBomb(){
		yield return new WaitForSeconds (time);
		Explosion ();
		Destroy (gameObject);
	}

	void OnCollisionEnter2D(Collision2D col){
		Explosion ();
		Destroy (gameObject);

		if (col.gameObject.tag == "Player") {
			Instantiate (effect, transform.position, Quaternion.identity);
		}
	}

	void Explosion(){
		GameObject[] debris = new GameObject[4];

		// With int arguments Random.Range returns 0 to 89, so the four pieces start at a random
		// offset, stay 90 degrees apart and sit 0.2 units from the centre.
		float baseAngle = Random.Range (0, 90);

		//四方向
		for (int i = 0; i < 4; i++) {
			Vector3 setPos = gameObject.transform.position + new Vector3 (0.2f * Mathf.Cos ((baseAngle+i*90) * Mathf.Deg2Rad), 0.2f * Mathf.Sin ((baseAngle+i*90) * Mathf.Deg2Rad), 0);
			debris[i] = Instantiate (bullet, setPos, Quaternion.identity);
			debris [i].transform.rotation = Quaternion.Euler (0, 0,baseAngle+i*90);
		}
	}
}
