using UnityEngine;

/// <summary>
/// The plain bullet, and the two side bullets of the three-way shot: launches itself once along its
/// heading turned by pulus_angle degrees.
/// </summary>
public class NormalBullet : MonoBehaviour {
	public float pulus_angle;
	bool isShot;
	float speed;
	float z;

	// Use this for initialization
	void Start () {
		isShot = GetComponent<BulletController>().isShot;
		speed = GetComponent<BulletController>().speed;
		z = GetComponent<BulletController>().rot_z + pulus_angle;

		Move ();
	}

	void Move(){
		if (isShot) {
			return;
		}

		// Adds 90 degrees, so a rotation of 0 flies along +y.
		float rot = z * Mathf.Deg2Rad + Mathf.PI / 2;
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (speed*Mathf.Cos(rot),speed*Mathf.Sin (rot));

		isShot = true;
	}
}
