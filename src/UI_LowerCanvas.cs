using UnityEngine;

/// <summary>
/// Holds references to the HP bar objects.
/// </summary>
public class UI_LowerCanvas : MonoBehaviour {

	public GameObject[] HPBar;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
}
