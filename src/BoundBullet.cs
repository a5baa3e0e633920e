/*
 * Launches a reflecting bullet from its BulletController's speed and rot_z. On collision it
 * destroys any other bullet unless that bullet's name contains BoundBullet.
 */
using UnityEngine;

//反射弾

public class BoundBullet : MonoBehaviour {

	bool isShot;
	float speed;
	Vector3 dir;
	float z;

	// Use this for initialization
	void Start () {
		isShot = GetComponent<BulletController>().isShot;
		speed = GetComponent<BulletController>().speed;
		z = GetComponent<BulletController>().rot_z;

		Move ();
	}

	void Move(){
		if (isShot) {
			return;
		}

		// Adding PI/2 makes rot_z count from straight up, so z = 90 sends the bullet along
		// negative x.
		float rot = z * Mathf.Deg2Rad + Mathf.PI / 2;
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (speed*Mathf.Cos(rot),speed*Mathf.Sin (rot));

		isShot = true;
	}

	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Bullet") {
			if (col.gameObject.name.Contains ("BoundBullet")) {
				return;
			}
			Destroy (col.gameObject);
		}
	}
}
