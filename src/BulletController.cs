/*
 * Holds a bullet's stats, which the bullet-type scripts read and Item_PowerUp changes. Each frame
 * it turns the sprite child to face the direction moved since the last frame. range is a lifetime
 * in seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BulletController : MonoBehaviour {

	public int attack;
	public float speed;
	public float interval;
	public float range;
	public GameObject sprite;	//図形(回転させたい)

	[HideInInspector]public bool isShot;
	[HideInInspector]public float rot_z;

	Vector2 prevPos;

	GameObject tank;

	float x;
	float y;

	// Use this for initialization
	void Start () {
		StartCoroutine (DestroyBullet ());
		isShot = false;
	}
	
	// Update is called once per frame
	void Update () {
		x = transform.position.x - prevPos.x;
		y = transform.position.y - prevPos.y;

		//正規化
		Vector2 linearVelocity = new Vector2(x, y).normalized;

		// Atan2 already returns -180 to 180. On the first frame prevPos is zero, so the sprite
		// faces away from the origin. A frame with no movement normalizes to zero, which gives 0
		// degrees.
		float z = Mathf.Atan2(linearVelocity.y, linearVelocity.x) * Mathf.Rad2Deg;

		if (z > 180) {
			z -= 360;
		}
		if (z < -180) {
			z += 360;
		}

		//スプライトを回転
		sprite.transform.eulerAngles = new Vector3(0,0,z);

		prevPos = transform.position;

	}

	IEnumerator DestroyBullet(){
		yield return new WaitForSeconds (range);
		Destroy (gameObject);
	}
}
