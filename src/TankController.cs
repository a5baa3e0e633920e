/*
 * Drives one player's tank from that player's input axes and fire button, tracks ammo and hit
 * points, and marks the player dead in the GameController when hp runs out. Each frame Update
 * refreshes the facing vector, checks for death, then reads input. Firing spends rounds until the
 * magazine is empty, which starts a timed reload. Incoming bullets reduce endurance while shielded
 * and hp otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TankController : MonoBehaviour {
	public bool isAI;

	/// <summary>
	/// Vector from the tank's centre to its tip in world units, so its length, not just its angle,
	/// scales movement speed.
	/// </summary>
	public Vector2 direction;
	public float MoveSpeed;
	public float RotateSpeed;

	public int magazine;
	public int timeReload;
	public int hp;
	public int playerNumber;
	/// <summary>
	/// Rounds currently loaded, from 0 up to magazine.
	/// </summary>
	[HideInInspector]
	public int nob;

	public GameObject tip;
	public GameObject bullet;
	public GameObject bomb;
	public int team;

	bool isDestroyed;
	bool ableShot = true;
	public GameObject trail;
	public GameObject targetPlayer;


	[HideInInspector]
	public int maxHP;
	[HideInInspector]
	public bool isShield;
	[HideInInspector]
	public int endurance;
	[HideInInspector]
	public bool isReload;
	[HideInInspector]
	public GameController gc;
	[HideInInspector]
	public bool isSpeedUp;

	// Use this for initialization
	void Start () {
		maxHP = hp;
		nob = magazine;
		direction = new Vector2 (tip.transform.position.x - this.transform.position.x, tip.transform.position.y - this.transform.position.y);
		// Team comes from a PlayerPrefs key built from the player number, e.g. playerNumber 2
		// reads "PlayerTeam2P".
		team = PlayerPrefs.GetInt ("PlayerTeam" + playerNumber.ToString () + "P");
	}

	// Update is called once per frame
	void Update () {
		if (!gc.canPlay) {
			return;
		}
		direction = new Vector2 (tip.transform.position.x - this.transform.position.x, tip.transform.position.y - this.transform.position.y);
		// Death is checked before input, so on the frame the tank is destroyed Key only zeroes its
		// velocity.
		CheckDestroy ();

		Key ();

		// The isReload check keeps a second Reload coroutine from starting while one is still
		// refilling.
		if (nob == 0 && !isReload) {
			StartCoroutine (Reload ());
		}
	}

	void Key(){
		if (isDestroyed) {
			this.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
			return;
		}
		// Only the pass where i equals playerNumber does anything, so a playerNumber outside 1 to
		// 4 reads no input.
		for (int i = 1; i <= 4; i++) {
			if (playerNumber == i) {
				// Move first sets velocity to full forward speed, then the vertical axis adds or
				// removes half of it: axis 1 gives 1.5 times MoveSpeed along direction, axis -1
				// gives 0.5 times.
				Move (1, MoveSpeed);
				this.GetComponent<Rigidbody2D> ().velocity += (0.5f * MoveSpeed * direction * Input.GetAxis ("Vertical_" + playerNumber));

				Rotate (Input.GetAxis ("Horizontal_" + playerNumber));

				if (Input.GetButton ("Fire1_" + playerNumber)) {
					CreateShot ();
				}
			}
		}
	}
	void Move(float ForB, float speed){
		this.GetComponent<Rigidbody2D> ().velocity = ForB * direction * speed;
	}
	void Rotate(float LorR){
		this.transform.Rotate (0, 0, -1 * LorR * RotateSpeed);
	}
	void CreateShot(){
		if (!ableShot || nob == 0 || isReload) {
			return;
		}
		GameObject shot = Instantiate (bullet, tip.transform.position, Quaternion.identity);
		shot.GetComponent<BulletController> ().rot_z = this.transform.localEulerAngles.z;
		StartCoroutine (DestroyBullet (shot));
		nob--;
		ableShot = false;
		StartCoroutine (ShotInterval ());
	}
	void CheckDestroy(){
		if (hp <= 0) {
			isDestroyed = true;
            // playerNumber is 1-based, so player 1 marks slot 0.
            gc.isDead[playerNumber - 1] = true;
			Instantiate (bomb, transform.position, Quaternion.identity);
			Destroy (this.gameObject);
		}
	}
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Bullet") {
			if (isShield) {
				endurance -= col.gameObject.GetComponent<BulletController> ().attack;
				Destroy (col.gameObject);
			} else {
				int damage = col.gameObject.GetComponent<BulletController> ().attack;
				hp -= damage;
				Destroy (col.gameObject);
			}
		}
	}
	void CreateTrail(){
		GameObject thisTrail = Instantiate (trail, tip.transform.position, Quaternion.identity);
		trailContoller.isExist = true;
		thisTrail.transform.parent = transform;
		thisTrail.GetComponent <trailContoller>().dir = direction;
		thisTrail.GetComponent <trailContoller>().playerNumber = playerNumber;
	}

	IEnumerator ShotInterval(){
		yield return new WaitForSeconds (bullet.GetComponent <BulletController> ().interval);
		ableShot = true;
	}
	IEnumerator Reload(){
		isReload = true;
		for (int i = 0; i < magazine; i++) {
			// timeReload is cast to float so the per-round wait is not cut by integer division:
			// timeReload 3 and magazine 5 give 0.6 seconds per round instead of 0.
			yield return new WaitForSeconds ((float)timeReload / magazine);
			nob++;
		}
		isReload = false;
	}
	IEnumerator DestroyBullet(GameObject bl){
		yield return new WaitForSeconds (bullet.GetComponent <BulletController> ().range);
		Destroy (bl);
	}
}
