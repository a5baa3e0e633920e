using UnityEngine;
using System.Collections.Generic;

public class Barrier_DamageArea : MonoBehaviour {

	public int damagePerSec;
	public GameObject effect;
	Dictionary<GameObject, float> cnt = new Dictionary<GameObject, float> ();

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerStay2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			// Counts physics steps while a tank stays inside, so damage lands every 60 steps, not
			// by wall-clock seconds. Each tank has its own count.
			cnt [col.gameObject] = (cnt.ContainsKey (col.gameObject) ? cnt [col.gameObject] : 0) + 1;
			if (cnt [col.gameObject] % 60 == 0) {
				col.GetComponent<TankController> ().hp -= damagePerSec;
				Instantiate (effect, col.transform.position, Quaternion.identity);
			}
		}
	}
}
