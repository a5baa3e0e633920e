using UnityEngine;

public class Barrier_Breakable : MonoBehaviour {

	public int endurance;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (endurance <= 0) {
			Destroy (this.gameObject);
		}
	}

	/// <summary>
	/// Each bullet hit shakes the wall and subtracts the bullet's attack; removal happens on the
	/// next Update once endurance reaches zero or below.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Bullet") {
			iTween.ShakePosition (gameObject, iTween.Hash ("x", 0.1f, "y", 0.1f, "time", 0.2f));

			int damage = col.gameObject.GetComponent<BulletController> ().attack;
			endurance -= damage;
		}
	}
}
