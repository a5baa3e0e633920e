/*
 * Stage button that stores the chosen stage name in PlayerPrefs, loads the "Asobikata" scene, and
 * can swap preview images.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_StageSelectButton : MonoBehaviour {
	public string nextStageName;
	public string[] stageName;
	public bool fisrtSelect;
	public Image thumbneil;
	public Sprite sprite;
	public Image stageNameImage;
	public Sprite stageNameSprite;
	Button button;
	int rand;

	// Use this for initialization
	void Start () {
		// The random stage is picked once at Start; int Random.Range excludes its maximum, so rand
		// is a valid index whenever stageName is not empty.
		rand = Random.Range (0, stageName.Length);
		button = GetComponent <Button> ();
		if (fisrtSelect) {
			button.Select ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ChangeGameScene(){
		// With stages listed the random one is used, otherwise nextStageName.
		if (stageName.Length > 0) {
			PlayerPrefs.SetString ("StageName", stageName [rand]);
			SceneManager.LoadScene ("Asobikata");
		} else {
			PlayerPrefs.SetString ("StageName", nextStageName);
			SceneManager.LoadScene ("Asobikata");
		}
	}

	public void ChangeThumbneil(){
		thumbneil.sprite = sprite;
	}

	public void ChangeStageName(){
		stageNameImage.sprite = stageNameSprite;
	}
}
