/*
 * Toggles a player's ready state from the ready button and shows the button highlighted only while
 * the row cursor is on it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_Select_OK : MonoBehaviour {
	public UI_Select_Canvas uic;
	public SpriteState ready;
	public SpriteState cancel;

	public AudioSource readySE;
	public AudioSource cancelSE;

	UI_ItemSelect uis;

	Image image;
	Button button;

	bool canPush;

	// Use this for initialization
	void Start () {
		// The UI_ItemSelect is looked up on the root object, so this button must sit under that
		// menu.
		uis = transform.root.GetComponent <UI_ItemSelect> ();
		button = GetComponent <Button> ();
		image = GetComponent <Image> ();
		canPush = true;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI(){
		if (uis.preItem == 2) {
			// Reading spriteState here means the sprite set swapped in by isClicked changes which
			// image is shown.
			image.sprite = button.spriteState.highlightedSprite;
		} else {
			image.sprite = button.spriteState.disabledSprite;
		}
	}

	/// <summary>
	/// Flips uic.isReady with a matching sound and sprite set; canPush blocks any second flip for
	/// 0.2 seconds, so a double press does not undo itself.
	/// </summary>
	public void isClicked(){
		if (!canPush)
			return;

		if (!uic.isReady) {
			canPush = false;
			uic.isReady = true;
			readySE.Play ();
			StartCoroutine (WaitPush ());
			button.spriteState = ready;
		} else {
			canPush = false;
			uic.isReady = false;
			cancelSE.Play ();
			StartCoroutine (WaitPush ());
			button.spriteState = cancel;
		}
	}

	IEnumerator WaitPush(){
		yield return new WaitForSeconds (0.2f);
		canPush = true;
	}
}
