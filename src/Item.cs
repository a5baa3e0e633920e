using UnityEngine;

public class Item : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//被って置かれないようにする
	void OnTriggerEnter2D(Collider2D col){
		// An item spawned on top of a wall is removed so none are placed inside barriers.
		if (col.gameObject.tag == "Barrier") {
			Destroy (gameObject);
		}
	}
}
