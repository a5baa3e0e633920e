/*
 * Scales an HP gauge's width to a tank's current hp.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_HPbar : MonoBehaviour {
	public int playerNumber;
	public RectTransform gauge_rt;
	[HideInInspector]
	public TankController player;

	Vector2 dispHP;
	float height;

	float maxWidth;
	float maxHP;

	// Use this for initialization
	void Start () {
		maxHP = player.hp;
		maxWidth = gauge_rt.sizeDelta.x;
		height = gauge_rt.sizeDelta.y;
	}

	void OnGUI(){
		// Width is hp times maxWidth over maxHP: width 200, maxHP 100 and hp 40 give 80.
		dispHP.Set(player.hp * (maxWidth / maxHP), height);
		gauge_rt.sizeDelta = dispHP;
	}
}
