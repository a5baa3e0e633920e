using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_Cancel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Loads whatever scene name the button passes in.
	/// </summary>
	public void LoadPreScene(string sceneName){
		SceneManager.LoadScene (sceneName);
	}
}
