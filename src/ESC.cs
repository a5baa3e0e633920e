/*
 * Survives scene loads and returns to the Title scene whenever E, S and C are held together
 * outside Title.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ESC : MonoBehaviour {

	void Start()
	{   
		// シーンを遷移しても破棄しないようにする
		DontDestroyOnLoad(this);
	}
	
	void Update () {

		//ステージシーンのみ可能
		if (SceneManager.GetActiveScene().name != "Title") {
			if (Input.GetKey ("e") && Input.GetKey ("s") && Input.GetKey ("c")) {
				SceneManager.LoadScene ("Title");
			}
		}
	}
}
