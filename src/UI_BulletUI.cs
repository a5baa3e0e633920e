/*
 * Shows one icon per magazine slot for a player's tank, redrawn every GUI pass from its loaded
 * round count and reload state.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_BulletUI : MonoBehaviour {
	public GameObject bullet;
	public Sprite bullet_full;
	public Sprite bullet_empty;
	public Sprite bullet_reload;
	public int P;
	[HideInInspector]
	public TankController player;

	Image[] bullet_image;

	GameController gc;

	// Use this for initialization
	void Start () {
		gc = GameObject.FindGameObjectWithTag ("GameController").GetComponent <GameController> ();
		// P is 1-based, so P 1 reads gc.player[0]; the icon count is fixed from magazine here.
		player = gc.player [P - 1];
		GameObject[] bullet_obj = new GameObject[player.magazine];
		bullet_image = new Image[player.magazine];

		for (int i = 0; i < player.magazine; i++) {
			bullet_obj [i] = Instantiate (bullet);
			bullet_obj [i].transform.parent = this.transform;
			bullet_obj [i].transform.localPosition = new Vector2 (i * 40, 0);
			bullet_image [i] = bullet_obj [i].GetComponent <Image> ();
		}

	}

	void OnGUI(){
		// Icons at or above nob turn empty and those below turn full: with magazine 5 and nob 2,
		// icons 4, 3 and 2 are empty and 0 and 1 full.
		for (int i = player.magazine - 1; i > player.nob - 1; i--) {
			bullet_image [i].sprite = bullet_empty;
		}
		for (int i = 0; i < player.nob; i++) {
			bullet_image [i].sprite = bullet_full;
		}

		// During a reload the rounds already refilled use the reload sprite instead of the full
		// one.
		if (player.isReload) {
			for (int i = 0; i < player.nob; i++) {
				bullet_image [i].sprite = bullet_reload;
			}
		}
	}
}
