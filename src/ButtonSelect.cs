using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-player team picker: vertical input moves among the items, fire toggles ready and records the
/// index as the team.
/// </summary>
public class ButtonSelect : MonoBehaviour {

	public string inputVertical;
	public string inputFire;

	//配列
	public Image[] item;
	public Sprite[] normalSprite;
	public Sprite[] highlightedSprite;
	public Sprite[] pressedSprite;

	public UI_Select_Canvas uic;

	int preItem;

	bool canPush;



	// Use this for initialization
	void Start () {
		canPush = true;
		// preItem starts at 0, so the first item is highlighted.
		item[preItem].sprite = highlightedSprite[preItem];
	}
	
	// Update is called once per frame
	void Update () {
		for (int i = 0; i < item.Length; i++) {
			// Only the highlighted item reacts, once per press; canPush ignores a press within
			// 0.2 s of the last move or press.
			if (Input.GetButtonDown (inputFire)&& preItem == i && canPush) {
				canPush = false;
				if (!uic.isReady) {
					item [i].sprite = pressedSprite [i];
					uic.isReady = true;
					// The chosen index is stored directly as the team number.
					uic.team = preItem;
					PlayerPrefs.SetInt ("PlayerTeam" + uic.playerNumber + "P", preItem);
				} else {
					item [preItem].sprite = highlightedSprite [preItem];
					uic.isReady = false;
				}
				StartCoroutine (WaitPush ());
			}
		}

		// While ready, the cursor is locked until fire unreadies it.
		if (uic.isReady) {
			return;
		}

		if (canPush) {
			// Positive axis moves up to a lower index; the 0.3 dead zone ignores small stick
			// drift.
			if (Input.GetAxis (inputVertical) > 0.3f && preItem>0) {
				preItem--;
				canPush = false;
				item [preItem + 1].sprite = normalSprite [preItem + 1];
				item [preItem].sprite = highlightedSprite [preItem];
				StartCoroutine (WaitPush ());
			}else if (Input.GetAxis (inputVertical) < -0.3f && preItem<2) {
				preItem++;
				canPush = false;
				item [preItem - 1].sprite = normalSprite [preItem - 1];
				item [preItem].sprite = highlightedSprite [preItem];
				StartCoroutine (WaitPush ());
			}
		} 
	}

	/// <summary>
	/// A 0.2 second lockout shared by fire and movement sets the repeat rate of a held stick.
	/// </summary>
	IEnumerator WaitPush(){
		yield return new WaitForSeconds (0.2f);
		canPush = true;
	}
}
