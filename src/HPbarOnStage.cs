/*
 * Keeps a world-space HP slider above a tank at plusPosition and shows its team sprite in team
 * mode. It removes itself once the tank's hp drops to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class HPbarOnStage : MonoBehaviour {

	public GameObject player;
	public Vector3 plusPosition;
	public Slider hpbar;
	public SpriteRenderer teamImage;
	public Sprite[] teamSprite;

    public TankController tc;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("isTeam") == 1) {
			// Only teams 0 to 2 have a sprite; any other team leaves teamImage unchanged.
			for (int i = 0; i < 3; i++) {
				if (tc.team == i) {
					teamImage.sprite = teamSprite [i];
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = player.transform.position + plusPosition;

		//notActive
		if (tc.hp <= 0) {
			Destroy (gameObject);
		}
	}

	void OnGUI(){
		hpbar.maxValue = tc.maxHP;
		hpbar.value = tc.hp;
	}
}
