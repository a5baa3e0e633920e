/*
 * Keeps one AudioSource-tagged object alive across scene loads. A later copy destroys itself in
 * Start, and the kept object destroys itself once a scene named in destroySceneName is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroyOnLoad : MonoBehaviour {

	public string[] destroySceneName;

	void Start()
	{   
		// すでにオブジェクトが生成されていないか探す
		if(GameObject.FindGameObjectsWithTag("AudioSource").Length > 1){
			// すでに存在していたら自分自身を消す
			Destroy(this.gameObject);
		}

		// シーンを遷移しても破棄しないようにする
		DontDestroyOnLoad(this);
	}

	void Update () {
		for(int i=0;i < destroySceneName.Length; i++){
			if (SceneManager.GetActiveScene().name == destroySceneName[i]) {
				Destroy(this.gameObject);
			}
		}
	}
}
