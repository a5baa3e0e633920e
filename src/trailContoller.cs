/*
 * Moving trail object that flies in a set direction and removes itself after a lifetime, on
 * turning input from its player, or on touching a player.
 */
using UnityEngine;

public class trailContoller : MonoBehaviour {
	/// <summary>
	/// Static, so one flag is shared by every trail and any trail's removal clears it.
	/// </summary>
	public static bool isExist = false;
	public float speed;
	GameObject tank;
	public Vector2 dir;
	public float lifetime;
	float t;
	public int playerNumber;

	// Use this for initialization
	void Start () {
		// Detaching keeps the trail from moving with the tank that parented it when created.
		this.transform.parent = null;
		t = lifetime;
		Debug.Log (t);
		GetComponent <Rigidbody2D>().velocity = speed * dir;
	}
	
	// Update is called once per frame
	void Update () {
		t -= Time.deltaTime;
		// Any nonzero horizontal axis from the owning player ends the trail at once, even before
		// lifetime expires.
		if (t <= 0 || Input.GetAxis ("Horizontal_" + playerNumber) != 0) {
			isExist = false;
			Destroy (this.gameObject);
		}
	}
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Player") {
			Destroy (this.gameObject);
			isExist = false;
		}
	}
}
