using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UI_isFocused : MonoBehaviour {

	Button button;

	// Use this for initialization
	void Start () {
		button = GetComponent <Button> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Only player 1's fire button activates the selected button, once per press.
		if (EventSystem.current.currentSelectedGameObject == this.gameObject && Input.GetButtonDown ("Fire1_1")) {
			button.onClick.Invoke ();
		}
	}
}
