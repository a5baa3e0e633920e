using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Selects this button on start when it is marked as the first selection.
/// </summary>
public class TeamButton : MonoBehaviour {

	public int team;
	public bool fisrtSelect;
	public Sprite selectSprite;
	Image image;
	Button button;

	// Use this for initialization
	void Start () {
		image = GetComponent<Image> ();
		button = GetComponent<Button> ();
		if (fisrtSelect) {
			button.Select ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
