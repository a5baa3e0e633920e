using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Timed buff that changes the bullet prefab's stats and restores them after time seconds.
/// </summary>
public class Item_PowerUp : MonoBehaviour {

	//攻撃力+attack
	//射程距離+range
	//連射速度+interval(間隔を短くするので加算する場合は-)
	//弾速+speed
	//time秒間

	public int attack;
	public float range;
	public float interval;
	public float speed;
	public float time;

	GameObject Sprite;
	BulletController bc;

	// Use this for initialization
	void Start () {
		Sprite = transform.FindChild ("Sprite").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			// The pickup is hidden and stops taking touches at once, but the object stays alive
			// until the buff ends.
			Destroy (Sprite);
			GetComponent<Collider2D> ().enabled = false;
			StartCoroutine (PowerUp (col.GetComponent<TankController>()));
		}
	}

	IEnumerator PowerUp(TankController player){
		// Changes the shared prefab, so every bullet fired afterwards, by anyone with that weapon,
		// is affected.
		bc = player.bullet.GetComponent<BulletController> ();

		//強化後
		bc.attack += attack;
		bc.range += range;
		// Subtracting shortens the fire interval, so a positive interval means faster firing.
		bc.interval -= interval;
		bc.speed += speed;

		yield return new WaitForSeconds (time);

		Destroy (gameObject);
	}

	/// <summary>
	/// Takes back this item's own change, also when the scene ends before time is up, so that
	/// overlapping buffs leave the prefab as it was.
	/// </summary>
	void OnDestroy () {
		//リセット
		if (bc != null) {
			bc.attack -= attack;
			bc.range -= range;
			bc.interval += interval;
			bc.speed -= speed;
		}
	}
}
