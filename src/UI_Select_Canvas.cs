using UnityEngine;

/// <summary>
/// Shared per-player ready flag that UI_ItemSelect and UI_Select_OK read.
/// </summary>
public class UI_Select_Canvas : MonoBehaviour {

	public bool isReady;
	public SelectMove sm_m;
	public SelectMove sm_w;
	public int team;
	public int playerNumber;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update(){
	}
}
