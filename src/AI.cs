using UnityEngine;

/// <summary>
/// Holds the direction from this object toward targetPlayer; the tank controller is looked up but
/// not driven from here.
/// </summary>
public class AI : MonoBehaviour {
	public GameObject targetPlayer;
	GameObject body;
	TankController tc;

	Vector2 direction;

	// Use this for initialization
	void Start () {
		body = transform.root.gameObject;
		tc = body.GetComponent<TankController>();
	}
	
	// Update is called once per frame
	void Update () {
		Chase();
	}

	void Chase(){
		// Only x and y are used, so any z offset between the two objects is ignored.
		direction = new Vector2(targetPlayer.transform.position.x - transform.position.x,targetPlayer.transform.position.y - transform.position.y);
	}
}
