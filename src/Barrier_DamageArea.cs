using UnityEngine;

public class Barrier_DamageArea : MonoBehaviour {

	public int damagePerSec;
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
			// Counts physics steps while a tank stays inside, so damage lands every 60 steps, not
			// by wall-clock seconds.
			cnt++;
			// The counter is shared by every tank in the area, so with two tanks inside it
			// advances twice per step.
			if (cnt % 60 == 0) {
				col.GetComponent<TankController> ().hp -= damagePerSec;
				Instantiate (effect, col.transform.position, Quaternion.identity);
			}
		}
	}
}
