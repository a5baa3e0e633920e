using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CursorScript : MonoBehaviour {

	public float speed;
	public Vector2 MinScreen;
	public Vector2 MaxScreen;
	public int P;
	public Texture2D cursor;

	float x;
	float y;
	bool pushed;
	bool click;


	// Use this for initialization
	void Start () {
		Cursor.SetCursor (cursor, new Vector2 (0,0), CursorMode.ForceSoftware);
	}
	
	// Update is called once per frame
	void Update () {
		// Axis names get the player number appended, e.g. P 2 reads "Horizontal_2".
		x = Input.GetAxis ("Horizontal_"+P.ToString());
		y = Input.GetAxis ("Vertical_"+P.ToString());

		transform.Translate (x * speed, y * speed, 0);

		// Keeps the cursor inside MinScreen and MaxScreen and fixes z at 0.
		transform.position = new Vector3(Mathf.Clamp(transform.position.x,MinScreen.x,MaxScreen.x),Mathf.Clamp(transform.position.y,MinScreen.y,MaxScreen.y),0);

		// A press is read here, once per frame, and kept for the next physics step.
		if (Input.GetButtonDown ("Fire1_"+P.ToString())) {
			pushed = true;
		}
	}

	void FixedUpdate () {
		click = pushed;
		pushed = false;
	}

	void OnTriggerStay2D (Collider2D other){
		// Anything it overlaps must have a Button; fire clicks it once per press.
		other.GetComponent<Button>().Select ();
		if (click) {
			other.GetComponent<Button> ().onClick.Invoke ();
		}
	}
}
