/*
 * Moves one player's cursor through the select menu rows with a stick and triggers buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_ItemSelect : MonoBehaviour {
	public string inputHorizontal;
	public string inputVertical;
	public string inputFire;

	public Sprite normalSprite;
	public Sprite highlightedSprite;
	public Sprite pressedSprite;

	public Button[] machineButton;
	public Button[] weaponButton;
	public Button readyButton;

	public int playerNum;
	public UI_Select_Canvas uic;
	public Button cancel;

	public bool is1P;
	[HideInInspector]
	public int preItem;
	bool canPush;

	// Use this for initialization
	void Start () {
		canPush = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Fire is checked once per press, before the ready lock, so a readied player can still
		// toggle ready or cancel.
		if (Input.GetButtonDown (inputFire)) {
			if (preItem == 2) {
				readyButton.onClick.Invoke ();
			} else if (preItem == 3) {
				cancel.onClick.Invoke ();
			}
		}

		// Once ready, all stick navigation is ignored until ready is toggled off.
		if (uic.isReady) {
			return;
		}
		// Each accepted move clears canPush and WaitPush restores it after 0.2 seconds, so a held
		// stick steps once per 0.2 seconds instead of every frame.
		if (canPush) {
			// 0.3 is a dead zone, so small stick drift does not move; up moves to a lower row
			// number, down to a higher one.
			if (Input.GetAxis (inputVertical) > 0.3f && preItem > 0) {
				preItem--;
				canPush = false;
				StartCoroutine (WaitPush ());
			} else if (!is1P && Input.GetAxis (inputVertical) < -0.3f && preItem < 2) {
				preItem++;
				canPush = false;
				StartCoroutine (WaitPush ());
			} else if (is1P && Input.GetAxis (inputVertical) < -0.3f && preItem < 3) {
				preItem++;
				canPush = false;
				StartCoroutine (WaitPush ());
			} else if (Input.GetAxis (inputHorizontal) < -0.3f && preItem == 0) {
				machineButton [0].onClick.Invoke ();
				canPush = false;
				StartCoroutine (WaitPush ());
			} else if (Input.GetAxis (inputHorizontal) > 0.3f && preItem == 0) {
				machineButton [1].onClick.Invoke ();
				canPush = false;
				StartCoroutine (WaitPush ());
			} else if (Input.GetAxis (inputHorizontal) < -0.3f && preItem == 1) {
				weaponButton [0].onClick.Invoke ();
				canPush = false;
				StartCoroutine (WaitPush ());
			} else if (Input.GetAxis (inputHorizontal) > 0.3f && preItem == 1) {
				weaponButton [1].onClick.Invoke ();
				canPush = false;
				StartCoroutine (WaitPush ());
			} 
		}
	}

	IEnumerator WaitPush(){
		yield return new WaitForSeconds (0.20f);
		canPush = true;
	}
}
