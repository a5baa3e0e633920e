using UnityEngine;

public class Barrier_OneWay : MonoBehaviour {

	public float speed;
	public Vector2 direction;

	public GameController gc;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Conveyor push is suppressed until the match allows play, so tanks do not drift during the
	/// countdown.
	/// </summary>
	void OnTriggerStay2D(Collider2D col){
		if (!gc.canPlay) {
			return;
		}
		if (col.gameObject.tag == "Player") {
			// Force is applied each physics step while inside, so it scales with time spent on the
			// conveyor.
			col.gameObject.GetComponent<Rigidbody2D>().AddForce(direction*speed);
		}
	}
}
