/*
 * Every interval seconds, spawns a randomly chosen item at a random point inside the rectangle
 * from minPos to maxPos. The first item appears after one interval.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemGenerator : MonoBehaviour {

	public GameObject[] item;
	public Vector2 minPos;
	public Vector2 maxPos;
	public float interval;

	bool canCreate;

	// Use this for initialization
	void Start () {
		StartCoroutine(FirstItem());
	}
	
	// Update is called once per frame
	void Update () {
		if (canCreate) {
			StartCoroutine(CreateItem ());
		}
	}

	IEnumerator CreateItem(){
		// canCreate is cleared before the wait, so Update starts only one CreateItem per interval.
		canCreate = false;
		Vector2 setPos = new Vector2 (Random.Range (minPos.x,maxPos.x),Random.Range (minPos.y,maxPos.y));
		Instantiate (item [Random.Range (0, item.Length)], setPos ,Quaternion.identity);

		yield return new WaitForSeconds (interval);
		canCreate = true;
	}

	IEnumerator FirstItem(){
		yield return new WaitForSeconds (interval);
		canCreate = true;
	}
}
