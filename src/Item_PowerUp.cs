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

	// Use this for initialization
	void Start () {
		Sprite = transform.FindChild ("Sprite").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			// The pickup is hidden at once, but the object stays alive so the coroutine can
			// restore the stats.
			Destroy (Sprite);
			StartCoroutine (PowerUp (col.GetComponent<TankController>()));
		}
	}

	IEnumerator PowerUp(TankController player){
		// Changes the shared prefab, so every bullet fired afterwards, by anyone with that weapon,
		// is affected.
		BulletController bc = player.GetComponent<TankController> ().bullet.GetComponent<BulletController> ();

		//元データ
		int attackTemp = bc.attack;
		float rangeTemp = bc.range;
		float intervalTemp = bc.interval;
		float speedTemp = bc.speed;

		//強化後
		bc.attack += attack;
		bc.range += range;
		// Subtracting shortens the fire interval, so a positive interval means faster firing.
		bc.interval -= interval;
		bc.speed += speed;

		yield return new WaitForSeconds (time);

		//リセット
		bc.attack = attackTemp;
		bc.range = rangeTemp;
		bc.interval = intervalTemp;
		bc.speed = speedTemp;

		Destroy (gameObject);
	}
}
