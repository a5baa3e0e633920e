/*
 * Spawns a three-way shot: on Start this bullet creates two copies of the bullet prefab beside
 * itself, angled by plus and minus angle, then launches itself straight.
 */
using UnityEngine;

public class ThreeBullets : MonoBehaviour {
	public float angle;
	public GameObject bullet;
	public GameObject effect;
	bool isShot;
	float speed;
	float z;

	// Use this for initialization
	void Start () {
		isShot = this.GetComponent<BulletController> ().isShot;
		speed = this.GetComponent<BulletController> ().speed;
		z = this.GetComponent<BulletController> ().rot_z;
		float rad_z = z * Mathf.Deg2Rad;
		// dis points along rot_z while travel is along rot_z plus 90 degrees, so the copies sit
		// 0.3 units to either side of the flight path; with rot_z 0 they are at x minus and plus
		// 0.3 and everything moves up.
		Vector3 dis = new Vector3 (0.3f * Mathf.Cos (rad_z), 0.3f * Mathf.Sin (rad_z));
		GameObject bullet1 = Instantiate (bullet, transform.position - dis, Quaternion.identity);
		bullet1.GetComponent <BulletController> ().rot_z = z;
		bullet1.GetComponent <NormalBullet> ().pulus_angle = angle;

		GameObject bullet2 = Instantiate (bullet, transform.position + dis, Quaternion.identity);
		bullet2.GetComponent <BulletController> ().rot_z = z;
		bullet2.GetComponent <NormalBullet> ().pulus_angle = -angle;
		Move ();
	}
	
	void Move(){
		// If the BulletController already reported isShot, the velocity is left as it is.
		if (isShot)
			return;
		float rad_z = z * Mathf.Deg2Rad + Mathf.PI / 2f;
		GetComponent<Rigidbody2D>().velocity = new Vector2(speed * Mathf.Cos(rad_z),speed * Mathf.Sin (rad_z));
		isShot = true;
	}
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Player") {
			Instantiate (effect, transform.position, Quaternion.identity);
		}
	}
}
