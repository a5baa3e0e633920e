using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One player's machine or weapon choice: the left and right buttons step it through the options,
/// wrapping, and it shows the chosen option and saves it under key (e.g. PlayerMachine1P).
/// </summary>
public class SelectMove : MonoBehaviour {

	public string key;
	public Image image;
	public Sprite[] option;
	public int choice;

	// Use this for initialization
	void Start () {
		Move (0);
	}

	/// <summary>
	/// -1 steps left, 1 steps right.
	/// </summary>
	public void Move(int direction){
		choice = (choice + direction + option.Length) % option.Length;
		image.sprite = option [choice];
		PlayerPrefs.SetInt (key, choice);
	}
}
