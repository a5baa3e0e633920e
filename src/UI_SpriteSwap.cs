/*
 * Highlights a menu row's image while the cursor row in the root UI_ItemSelect equals order.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_SpriteSwap : MonoBehaviour {
	public Sprite normal;
	public Sprite highlighted;
	public int order;
	public RuntimeAnimatorController normalAnim;
	public RuntimeAnimatorController active;

	UI_ItemSelect uis;
	Image image;

	Animator anim;

	// Use this for initialization
	void Start () {
		uis = transform.root.GetComponent <UI_ItemSelect> ();
		image = GetComponent <Image> ();
		// Only the row with order 1 uses an Animator; all others swap sprites.
		if (order == 1) {
			anim = GetComponent <Animator> ();
		}
	}

	void OnGUI(){
		// Row 1 switches animator controllers instead of sprites and returns before touching the
		// image.
		if (order == 1) {
			if (uis.preItem == order) {
				anim.runtimeAnimatorController = active;
			} else {
				anim.runtimeAnimatorController = normalAnim;
			}
			return;
		}

		if (uis.preItem == order) {
			image.sprite = highlighted;
		} else {
			image.sprite = normal;
		}
	}
}
