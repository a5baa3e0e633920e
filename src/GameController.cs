/*
 * Runs a match. Start spawns each tank from the machine and weapon indices saved in PlayerPrefs,
 * links the HP bars to them, and starts a 3.5 second countdown that sets canPlay. From then on,
 * Update polls isFinished, which ranks newly dead players in PlayerPrefs and ends the match when
 * one player is left, the remaining players share a team, or all four player slots compare null.
 * On finish it shows Finish and loads a result scene two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    public GameObject[] machinePrefab;
    public GameObject[] weaponPrefab;

    public Vector2[] playerPosition;

    //ほかからアクセスする用
    [HideInInspector]public TankController[] player = new TankController[4];
    GameObject[] machine = new GameObject[4];

    public GameObject canvas;

    public GameObject[] lowerCanvas;
    public GameObject[] hpbarOnStage;

    public GameObject Finish;
    
    /// <summary>
    /// Sized to playerNum in Start and read by isFinished; nothing in this class sets an entry
    /// true.
    /// </summary>
    [HideInInspector]public bool[] isDead;





    /// <summary>
    /// Odd-indexed players spawn with this rotation, 180 degrees about z.
    /// </summary>
    Quaternion halfTurn = new Quaternion(0.0f, 0.0f, 1.0f, 0.0f);

	public GameObject countDown;

    [HideInInspector]public bool canPlay;

    int playerNum;

    //順位測定用
    int survivedNum;
    /// <summary>
    /// third and fourth hold the player indices of the second and first deaths, which get ranks 3
    /// and 4 in a four-player match.
    /// </summary>
    int third;
    int fourth;

    int sumOfTeam;

    /// <summary>
    /// Marks players whose death is already ranked, so each death lowers survivedNum only once.
    /// </summary>
    bool[] isRanked = new bool[4];



    // Use this for initialization
    void Start () {
        // lowerCanvas is indexed with playerNum - 2, so this must be 2 to 4.
        playerNum = PlayerPrefs.GetInt("PlayerNumber");
        survivedNum = playerNum;
        isDead = new bool[playerNum];
        sumOfTeam = 1;
        // Defaults used when nobody has died yet, so a 2-player lookup names the other player.
        fourth = 3;
        third = 2;

		//プレイヤー生成
        for (int i = 0; i < playerNum; i++)
        {
            machine[i] = machinePrefab[PlayerPrefs.GetInt("PlayerMachine" + (i + 1).ToString() + "P")];
            // Even indices spawn unrotated and odd indices are turned 180 degrees.
            player[i] = (Instantiate(machine[i], playerPosition[i], (i % 2) == 0 ? Quaternion.identity : halfTurn)).GetComponent<TankController>();
            player[i].playerNumber = i + 1;
            player[i].gc = this;
            // The weapon prefab itself is assigned, so an Item_PowerUp buff edits this prefab's
            // BulletController.
            player[i].bullet = weaponPrefab[PlayerPrefs.GetInt("PlayerWeapon" + (i + 1).ToString() + "P")];
        }

		//下UI
        GameObject lc = Instantiate(lowerCanvas[playerNum - 2]); //2Pは[0]、3Pは[1]、4Pは[2]のLowerCanvasが適用される
        // Passing false keeps the canvas's local layout instead of its world position.
        lc.transform.SetParent(canvas.transform, false);

        for (int i = 0; i < playerNum; i++)
        {
            GameObject hp = lc.GetComponent<UI_LowerCanvas>().HPBar[i];
            hp.GetComponent<UI_HPbar>().player = player[i];

			//画面上UI
            GameObject h = Instantiate(hpbarOnStage[i]);
            h.GetComponent<HPbarOnStage>().player = player[i].gameObject;
            h.GetComponent<HPbarOnStage>().tc = player[i];


			//チームの数
			if (i != 0) {
				if (PlayerPrefs.GetInt ("PlayerTeam1P") != PlayerPrefs.GetInt ("PlayerTeam" + (i + 1).ToString () + "P")) {
					sumOfTeam = 2;
				}
			}
			if (i != 0&&i != 1) {
				if (PlayerPrefs.GetInt ("PlayerTeam2P") != PlayerPrefs.GetInt ("PlayerTeam" + (i + 1).ToString () + "P")) {
					sumOfTeam = 3;
				}
			}
		}

		//チームの合計数
		List<int> sumTeam = new List<int> ();
		sumTeam.Add (PlayerPrefs.GetInt ("PlayerTeam1P"));
		sumTeam.Add (PlayerPrefs.GetInt ("PlayerTeam2P"));
		sumTeam.Add (PlayerPrefs.GetInt ("PlayerTeam3P"));
		sumTeam.Add (PlayerPrefs.GetInt ("PlayerTeam4P"));
		// Replaces the count from the loop with the number of distinct team values for 1P to 4P.
		// Unsaved keys read as 0, so empty slots can add team 0.
		sumOfTeam = sumTeam.Distinct ().Count ();


		StartCoroutine (CountDown ());

    }

	/// <summary>
	/// While canPlay is false, Update does nothing and Barrier_OneWay does not push.
	/// </summary>
	IEnumerator CountDown(){
		yield return new WaitForSeconds (3.5f);
		Destroy (countDown);

		canPlay = true;
	}


    void Update () {
		if (!canPlay) {
			return;
		}

        if (isFinished())
        {
            Finish.active = true;
            StartCoroutine(WaitAfterFinished());
        }
    }

    bool isFinished() {

        for (int i = 0; i < playerNum; i++) {

            // A newly dead player gets the current survivor count as its rank; e.g. the first of
            // four to die gets rank 4.
            if (isDead[i]&&!isRanked[i]) {
                PlayerPrefs.SetInt("RankOfPlayer" + (i + 1).ToString(), survivedNum);
                isRanked[i] = true;
                survivedNum--;

                // survivedNum was just lowered, so 3 means this was the first death and 2 the
                // second.
                if (survivedNum == 3) {

                    fourth = i; 
                } else if (survivedNum == 2) {
                    third = i;
                }

                //チームが確定しているかどうか
                if(isTeamFinish(i)){
                    return true;
                }

            }
           
        }

        // The last one standing gets rank 1.
        if (survivedNum == 1) {
            for (int i = 0; i < playerNum; i++) {
                if (!isDead[i]) { 
                    PlayerPrefs.SetInt("RankOfPlayer" + (i + 1).ToString(), survivedNum);
                }
            }
            return true;
        } else if (player[0] == null && player[1] == null && player[2] == null && player[3] == null) {
            int[] shuffle = Shuffle(OtherNumber(third,fourth)); //3位と4位を決める
            PlayerPrefs.SetInt("RankOfPlayer" + (shuffle[0] + 1).ToString(), 1);
            PlayerPrefs.SetInt("RankOfPlayer" + (shuffle[1] + 1).ToString(), 2);
            return true;
        }
        return false;
    }

    IEnumerator WaitAfterFinished() {
        yield return new WaitForSeconds(2.0f);
        //scene読み込み
        if (PlayerPrefs.GetInt ("isTeam") == 1) {
            SceneManager.LoadScene ("Result(Team)");
        } else {
            SceneManager.LoadScene("Result" + playerNum + "P");
        }

    }

    /// <summary>
    /// After player i dies, checks whether all remaining players share a team and, if so, saves it
    /// as WinnerTeam. With 3 left it compares the other three slots, and with 2 left it drops i and
    /// fourth. For example, i = 2 with fourth = 0 compares slots 1 and 3. With 1 left, the single
    /// remaining index wins.
    /// </summary>
    bool isTeamFinish(int i) {
        if (survivedNum == 3) {
            int[] others = OtherNumber(i);
            if (player[others[0]].team == player[others[1]].team && player[others[0]].team == player[others[2]].team) {
                PlayerPrefs.SetInt("WinnerTeam", player[others[0]].team);
                return true;
            }
            return false;
        }
        if (survivedNum == 2) {
            int[] others = OtherNumber(i, fourth);
            if (player[others[0]].team == player[others[1]].team) {
                PlayerPrefs.SetInt("WinnerTeam", player[others[0]].team);
                return true;
            }
            return false;
        }
        if (survivedNum == 1) {
            int winner = OtherNumber(i, fourth, third);
            PlayerPrefs.SetInt("WinnerTeam", player[winner].team);
            return true;
        }
        return false;
    }

    //指定した以外の番号
    int[] OtherNumber(int num) {
        if (num == 0)
        {
            return new int[] { 1, 2, 3 };
        }
        else if (num == 1)
        {
            return new int[] { 0, 2, 3 };
        }
        else if (num == 2)
        {
            return new int[] { 0, 1, 3 };
        }
        else if (num == 3) {
            return new int[] { 0, 1, 2 };
        }

        // Any num outside 0 to 3 gets the same result as 0.
        return new int[] { 1, 2, 3 };
    }
    /// <summary>
    /// The two numbers left besides num1 and num2, in either order.
    /// </summary>
    int[] OtherNumber(int num1,int num2) {
        if (num1 > num2) {
            return OtherNumber(num2, num1);
        }
        if (num1 == 0 && num2 == 1)
        {
            return new int[] { 2, 3 };
        }
        else if (num1 == 0 && num2 == 2)
        {
            return new int[] { 1, 3 };
        }
        else if (num1 == 0 && num2 == 3)
        {
            return new int[] { 1, 2};
        }
        else if (num1 == 1 && num2 == 2)
        {
            return new int[] { 0, 3 };
        }
        else if (num1 == 1 && num2 == 3)
        {
            return new int[] { 0, 2 };
        }
        else if (num1 == 2 && num2 == 3)
        {
            return new int[] { 0, 1 };
        }

        // Equal or out-of-range pairs fall through to {1, 2}.
        return new int[] { 1, 2 };
    }
    /// <summary>
    /// Indices 0 to 3 sum to 6; e.g. a = 0, b = 3, c = 1 leaves 2.
    /// </summary>
    int OtherNumber(int a,int b,int c) {
        // The one left of 0 to 3, in any order.
        return 6 - a - b - c;
    }

    /// <summary>
    /// With int arguments Random.Range yields 0 or 1. Only the first two entries are used.
    /// </summary>
    int[] Shuffle(int[] a) {
        int val = Random.Range(0, 2); //50%でシャッフルを行う
        if (val == 0) {
            return new int[] { a[1], a[0] };
        }
        return a;
    }
}
