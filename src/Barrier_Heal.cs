using UnityEngine;

public class Barrier_Heal : MonoBehaviour {

	public float secondPerHeal;
	public GameObject effect;
	float cnt;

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

			cnt++;
			// Float division: with secondPerHeal 2, heals happen at counts 120, 240 and so on,
			// when cnt/60 is an exact multiple.
			if (cnt / 60 % secondPerHeal == 0) {
				Instantiate (effect, col.gameObject.transform.position, Quaternion.identity);
				col.GetComponent<TankController> ().hp++;
			}
		}
	}
}
