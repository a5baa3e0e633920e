using UnityEngine;
using System.Collections.Generic;

public class Barrier_Heal : MonoBehaviour {

	public float secondPerHeal;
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
			// A tank at full health neither advances the counter nor gets healed.
			if (col.GetComponent<TankController> ().hp == col.GetComponent<TankController> ().maxHP) {
				return;
			}

			// Each tank has its own count.
			cnt [col.gameObject] = (cnt.ContainsKey (col.gameObject) ? cnt [col.gameObject] : 0) + 1;
			// Float division: with secondPerHeal 2, heals happen at counts 120, 240 and so on,
			// when cnt/60 is an exact multiple.
			if (cnt [col.gameObject] / 60 % secondPerHeal == 0) {
				Instantiate (effect, col.gameObject.transform.position, Quaternion.identity);
				col.GetComponent<TankController> ().hp++;
			}
		}
	}
}
