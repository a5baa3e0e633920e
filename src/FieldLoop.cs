/*
 * Wraps an object around the play field. Crossing a limit moves it by the field's full width or
 * height to the far side. The x field of each limit is its minimum and the y field is its maximum.
 */
using UnityEngine;

public class FieldLoop : MonoBehaviour {

	public Vector2 limit_x;
	public Vector2 limit_y;

	Rigidbody2D rb2d;


	// Use this for initialization
	void Start () {
		rb2d = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (rb2d.transform.position.x > limit_x.y) {
			Vector3 pos = rb2d.transform.position;
			// The shift is |min| + max, which is the full width when min is negative; e.g. limits
			// of -10 and 10 move an object at x 10.5 to -9.5.
			pos.x -= Mathf.Abs (limit_x.x) + limit_x.y;
			rb2d.transform.position = pos;
		}

		if (rb2d.transform.position.x < limit_x.x) {
			Vector3 pos = rb2d.transform.position;
			pos.x = pos.x + Mathf.Abs (limit_x.x) + limit_x.y;
			rb2d.transform.position = pos;
		}

		if (rb2d.transform.position.y > limit_y.y) {
			Vector3 pos = rb2d.transform.position;
			pos.y -= Mathf.Abs (limit_y.x) + limit_y.y;
			rb2d.transform.position = pos;
		}

		if (rb2d.transform.position.y < limit_y.x) {
			Vector3 pos = rb2d.transform.position;
			pos.y = pos.y + Mathf.Abs (limit_y.x) + limit_y.y;
			rb2d.transform.position = pos;
		}
		
	}
}
