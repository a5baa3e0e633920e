/*
 * Each test starts from the Game fixture (engine reset, example scenes registered, random seed 1),
 * opens a scene with Load or Match, feeds input through Input.Set or Press, advances simulated
 * time with Run or Engine.Step, and then checks the objects, sprites and PlayerPrefs the scripts
 * leave behind, found by name or tag. The run lengths are picked to fall just before or just after
 * a script's timer runs out, so changing a timer or the frame length will move these boundaries. A
 * destroyed object is checked with == null, which the stub's equality operator makes true.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of shared/jobs.md, through the example's scenes.
/// </summary>
public class JobTests : Game {

	[Fact]
	public void TitleSpinsTheLogoKeepsTheMusicAndStarts () {
		Load ("Title");
		Run (0.5f);
		Rigidbody2D logo = GameObject.Find ("Logo").GetComponent<Rigidbody2D> ();
		// At 0.5 s the logo is still turning at 100; by 1.1 s it has stopped.
		Assert.Equal (100, logo.angularVelocity);
		Run (0.6f);
		Assert.Equal (0, logo.angularVelocity);
		GameObject music = GameObject.FindGameObjectWithTag ("AudioSource");
		Press ("Fire1_1");
		Assert.Equal ("TeamSelect", Scene ());
		// Holding e, s and c together sends TeamSelect back to Title within 0.1 s.
		Input.Set ("e", 1);
		Input.Set ("s", 1);
		Input.Set ("c", 1);
		Run (0.1f);
		Assert.Equal ("Title", Scene ());
		// After that reload there is still exactly one AudioSource-tagged object, and it is the
		// one found before.
		Assert.Same (music, GameObject.FindGameObjectsWithTag ("AudioSource").Single ());
		// Only e is released; s and c remain held while Stage1 loads.
		Input.Set ("e", 0);
		PlayerPrefs.SetInt ("PlayerNumber", 2);
		Load ("Stage1");
		Run (0.1f);
		// In Stage1 no AudioSource-tagged object is left.
		Assert.Empty (GameObject.FindGameObjectsWithTag ("AudioSource"));
	}

	[Fact]
	public void TeamPickerMovesReadiesAndSavesTheTeam () {
		Load ("TeamSelect");
		ButtonSelect picker = GameObject.Find ("TeamPicker2").GetComponent<ButtonSelect> ();
		// One step down moves the highlight from Team0 to Team1.
		Press ("Vertical_2", -1);
		Assert.Equal (new [] { "Team0", "Team1Highlighted", "Team2" }, picker.item.Select (i => i.sprite.name));
		Press ("Fire1_2");
		Assert.True (picker.uic.isReady);
		Assert.Equal ("Team1Pressed", picker.item [1].sprite.name);
		// While ready, a further step down leaves Team2 unhighlighted.
		Press ("Vertical_2", -1);
		Assert.Equal ("Team2", picker.item [2].sprite.name);
		Press ("Fire1_2");
		Assert.False (picker.uic.isReady);
		Assert.Equal ("Team1Highlighted", picker.item [1].sprite.name);
		// Match passes no teams, so the team the picker saved is what player 2 gets.
		Assert.Equal (1, Match (2).player [1].team);
	}

	[Fact]
	public void SelectStepsMachineAndWeaponAndTogglesReady () {
		Load ("Select");
		UI_ItemSelect panel = GameObject.Find ("SelectPanel2").GetComponent<UI_ItemSelect> ();
		Image machineRow = panel.uic.sm_m.GetComponent<Image> ();
		// Two steps right and one step left leave machine 1 saved for player 2.
		Press ("Horizontal_2");
		Press ("Horizontal_2");
		Press ("Horizontal_2", -1);
		Assert.Equal (1, PlayerPrefs.GetInt ("PlayerMachine2P"));
		Assert.Equal ("Machine1", panel.uic.sm_m.image.sprite.name);
		Assert.Equal ("MachineHighlighted", machineRow.sprite.name);
		// Stepping down moves the focus to the weapon row: the machine row shows its normal sprite
		// and the weapon row's animator becomes Active.
		Press ("Vertical_2", -1);
		Assert.Equal ("MachineNormal", machineRow.sprite.name);
		Assert.Equal ("Active", panel.uic.sm_w.GetComponent<Animator> ().runtimeAnimatorController.name);
		Press ("Horizontal_2", -1);
		Assert.Equal (3, PlayerPrefs.GetInt ("PlayerWeapon2P"));
		Assert.Equal ("Weapon3", panel.uic.sm_w.image.sprite.name);
		// A further step down reaches the ready button, and Fire turns ready on with its sound.
		Press ("Vertical_2", -1);
		Press ("Fire1_2");
		UI_Select_OK ok = panel.readyButton.GetComponent<UI_Select_OK> ();
		Assert.True (panel.uic.isReady && ok.readySE.isPlaying);
		Assert.Equal ("ReadyOn", panel.readyButton.GetComponent<Image> ().sprite.name);
		Press ("Vertical_2", 1);
		// Stepping up while ready moves the focus back to item 2.
		Assert.Equal (2, panel.preItem);
		Press ("Fire1_2");
		Assert.False (panel.uic.isReady);
		Assert.True (ok.cancelSE.isPlaying);
		// The button is held for 0.3 s, longer than Press's 0.2 s lockout, and the panel ends up
		// ready again.
		Input.Set ("Fire1_2", 1);
		Run (0.3f);
		Input.Set ("Fire1_2", 0);
		Assert.True (panel.uic.isReady);
		// Three steps down and Fire from player 1 lead back to TeamSelect.
		for (int i = 0; i < 3; i++) {
			Press ("Vertical_1", -1);
		}
		Press ("Fire1_1");
		Assert.Equal ("TeamSelect", Scene ());
	}

	[Fact]
	public void CursorClicksAStageButton () {
		Load ("StageSelect");
		Image thumbnail = GameObject.Find ("Thumbnail").GetComponent<Image> ();
		Image stageName = GameObject.Find ("StageNameImage").GetComponent<Image> ();
		Input.Set ("Horizontal_2", 1);
		Input.Set ("Vertical_2", 1);
		// Both axes are held together for 20/60 s so that the cursor moves up and right onto the
		// Stage2 button before the click.
		Run (20 / 60f);
		Input.Set ("Horizontal_2", 0);
		Input.Set ("Vertical_2", 0);
		Press ("Fire1_2");
		Assert.Equal ("Stage2", PlayerPrefs.GetString ("StageName"));
		Assert.Equal ("Stage2Thumbnail", thumbnail.sprite.name);
		Assert.Equal ("Stage2Name", stageName.sprite.name);
		// The click saves Stage2, shows its thumbnail and name, and opens Asobikata.
		Assert.Equal ("Asobikata", Scene ());
	}

	[Fact]
	public void MatchSpawnsTheSavedChoicesAndWaitsForTheCountdown () {
		PlayerPrefs.SetInt ("PlayerNumber", 4);
		PlayerPrefs.SetInt ("PlayerMachine2P", 1);
		PlayerPrefs.SetInt ("PlayerWeapon4P", 3);
		Load ("Stage1");
		// Input held during the countdown must not move or fire anything: at 3.4 s every tank is
		// still at its spawn point.
		Input.Set ("Vertical_1", 1);
		Input.Set ("Fire1_1", 1);
		Run (3.4f);
		GameController gc = GameObject.Find ("GameController").GetComponent<GameController> ();
		// Spawn points, player 1 to 4: (-5, -3), (5, 3), (-1.5, -3), (1.5, 3); players facing down
		// have direction.y -0.6.
		Assert.Equal (new [] { -5f, 5, -1.5f, 1.5f }, gc.player.Select (p => p.transform.position.x));
		Assert.Equal (new [] { -3f, 3, -3, 3 }, gc.player.Select (p => p.transform.position.y));
		Assert.Equal (new [] { 0.6f, -0.6f, 0.6f, -0.6f }, gc.player.Select (p => (float)System.Math.Round (p.direction.y, 3)));
		// Machine 1, saved for player 2, gives 14 max HP; the others keep 10.
		Assert.Equal (new [] { 10, 14, 10, 10 }, gc.player.Select (p => p.maxHP));
		Assert.Equal ("BombBullet", gc.player [3].bullet.name);
		Assert.Equal (6, gc.player [0].nob);
		Assert.NotNull (GameObject.Find ("LowerCanvas4P(Clone)"));
		Assert.NotNull (GameObject.Find ("HPbarOnStage4(Clone)"));
		// At 3.6 s the countdown is gone, and the held Vertical_1 has moved player 1 up.
		Run (0.2f);
		Assert.Null (GameObject.Find ("CountDown"));
		Assert.True (gc.player [0].transform.position.y > -3);
	}

	[Fact]
	public void TanksDriveSpeedUpAndTurn () {
		GameController gc = Match (2);
		Vector3 start1 = gc.player [0].transform.position, start2 = gc.player [1].transform.position;
		Input.Set ("Vertical_2", 1);
		Run (1);
		// With no input player 1 still gains 0.9 in y over 1 s, while player 2, holding
		// Vertical_2, covers 1.34 along its downward facing.
		Assert.Equal (0.9, gc.player [0].transform.position.y - start1.y, 2);
		Assert.Equal (-1.34, gc.player [1].transform.position.y - start2.y, 2);
		Input.Set ("Horizontal_1", 1);
		Run (0.5f);
		// Turning for 0.5 s brings player 1 to 270 degrees, with direction.x 0.6.
		Assert.Equal (270, gc.player [0].transform.eulerAngles.z, 1);
		Assert.Equal (0.6, gc.player [0].direction.x, 2);
	}

	[Fact]
	public void FireEmptiesTheMagazineThenRefillsOneRoundAtATime () {
		GameController gc = Match (2);
		TankController p1 = gc.player [0];
		Input.Set ("Fire1_1", 1);
		Run (0.05f);
		// The first shot comes within 0.05 s and takes the magazine from 6 to 5.
		Assert.Equal (5, p1.nob);
		GameObject first = GameObject.FindGameObjectWithTag ("Bullet");
		Assert.Equal (90, first.GetComponent<BulletController> ().sprite.transform.eulerAngles.z, 1);
		Run (1.5f);
		// At 1.55 s five rounds have been fired; by 1.65 s the sixth is gone and the first bullet
		// has been destroyed.
		Assert.Equal (1, p1.nob);
		Run (0.1f);
		Assert.True (first == null);
		Assert.Equal (0, p1.nob);
		Input.Set ("Fire1_1", 0);
		// After release the magazine is still empty at 0.4 s and holds one round at 0.5 s; 2.5 s
		// later it is full at 6, five more rounds in 2.5 s, and reloading has ended.
		Run (0.4f);
		Assert.Equal (0, p1.nob);
		Run (0.1f);
		Assert.Equal (1, p1.nob);
		Run (2.5f);
		Assert.Equal (6, p1.nob);
		Assert.False (p1.isReload);
	}

	[Fact]
	public void EachWeaponFliesItsWay () {
		for (int i = 0; i < 4; i++) {
			// Player n gets weapon n-1 and, through Match, team n-1, so that no shot hits a
			// teammate.
			PlayerPrefs.SetInt ("PlayerWeapon" + (i + 1) + "P", i);
		}
		Match (4, 0, 1, 2, 3);
		for (int n = 1; n <= 4; n++) {
			Input.Set ("Fire1_" + n, 1);
		}
		Run (2 / 60f);
		for (int n = 1; n <= 4; n++) {
			Input.Set ("Fire1_" + n, 0);
		}
		Rigidbody2D[] shots = GameObject.FindGameObjectsWithTag ("Bullet").Select (b => b.GetComponent<Rigidbody2D> ()).ToArray ();
		// Six bullets in creation order: four straight shots of speed 6, 5, 4 and 3, then a pair
		// of speed about 6 (1.55² + 5.8² ≈ 36) angled either side of straight down. Adding 0 turns
		// a rounded -0 into 0.
		Assert.Equal (new [] { 0, 6, 0, -5, 0, 4, 0, -3, 1.55, -5.8, -1.55, -5.8 },
			shots.SelectMany (s => new [] { s.velocity.x, s.velocity.y }).Select (v => System.Math.Round (v, 2) + 0));
		GameObject normal = shots [0].gameObject, bound = shots [2].gameObject;
		// The weapon-0 shot is moved onto the weapon-2 shot: only the first is destroyed.
		normal.transform.position = bound.transform.position;
		Run (1 / 60f);
		Assert.True (normal == null && bound != null);
		while (GameObject.Find ("BombBullet(Clone)") != null) {
			Engine.Step ();
		}
		Vector3[] debris = GameObject.FindGameObjectsWithTag ("Bullet").Where (b => b.name == "Debris(Clone)").Select (b => b.transform.position).ToArray ();
		Assert.Equal (4, debris.Length);
		for (int i = 0; i < 4; i++) {
			// For each i, a joins debris i and i+2 and b joins i+1 and i+3. Equal 0.4 lengths at
			// right angles put the four pieces on the corners of a square whose diagonals are 0.4.
			Vector3 a = debris [i] - debris [(i + 2) % 4], b = debris [(i + 1) % 4] - debris [(i + 3) % 4];
			Assert.Equal (0.4, System.Math.Sqrt (a.x * a.x + a.y * a.y), 3);
			Assert.Equal (0, a.x * b.x + a.y * b.y, 3);
		}
		Run (2 / 60f);
		Vector2 speed0 = GameObject.FindGameObjectsWithTag ("Bullet").First (b => b.name == "Debris(Clone)").GetComponent<Rigidbody2D> ().velocity;
		// Two frames later a piece of debris moves at speed 4.
		Assert.Equal (4, System.Math.Sqrt (speed0.x * speed0.x + speed0.y * speed0.y), 3);
	}

	[Fact]
	public void BulletsTakeHpOrEnduranceAndTheTankExplodes () {
		GameController gc = Match (2);
		TankController p2 = gc.player [1];
		Input.Set ("Fire1_1", 1);
		Run (2 / 60f);
		Input.Set ("Fire1_1", 0);
		GameObject bullet = GameObject.FindGameObjectWithTag ("Bullet");
		bullet.transform.position = p2.transform.position;
		Run (1 / 60f);
		// One bullet takes 2 HP, from 10 to 8.
		Assert.Equal (8, p2.hp);
		Assert.True (bullet == null);
		p2.isShield = true;
		p2.endurance = 5;
		// The 0.3 s wait lets the next press fire a new shot.
		Run (0.3f);
		Input.Set ("Fire1_1", 1);
		Run (2 / 60f);
		GameObject.FindGameObjectWithTag ("Bullet").transform.position = p2.transform.position;
		Run (1 / 60f);
		// With the shield up, the hit takes 2 from endurance (5 to 3) and none from HP.
		Assert.Equal (3, p2.endurance);
		Assert.Equal (8, p2.hp);
		p2.hp = 0;
		Run (1 / 30f);
		// With HP at 0, the tank is destroyed, isDead is set and a bomb effect appears within 1/30
		// s.
		Assert.True (gc.isDead [1] && gc.player [1] == null);
		Assert.NotNull (GameObject.Find ("BombEffect(Clone)"));
	}

	[Fact]
	public void TheLastSurvivorRanksFirstAndResultsLoad () {
		GameController gc = Match (2, 1, 0);
		gc.player [1].hp = 0;
		Run (0.1f);
		Assert.Equal (2, PlayerPrefs.GetInt ("RankOfPlayer2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("RankOfPlayer1"));
		// Player 1, on team 1, is the last one left, so team 1 wins.
		Assert.Equal (1, PlayerPrefs.GetInt ("WinnerTeam"));
		Assert.True (gc.Finish.activeSelf);
		Run (1.8f);
		// The result scene loads between 1.9 s and 2.1 s after the kill.
		Assert.Equal ("Stage1", Scene ());
		Run (0.2f);
		Assert.Equal ("Result2P", Scene ());
	}

	[Fact]
	public void WallsShowHitsAndABreakableWallShakesThenBreaks () {
		GameController gc = Match (2);
		GameObject wall = GameObject.Find ("Barrier_Breakable");
		Input.Set ("Fire1_1", 1);
		Input.Set ("Fire1_2", 1);
		Run (0.05f);
		Input.Set ("Fire1_2", 0);
		Run (0.3f);
		Assert.Equal (2, wall.GetComponent<Barrier_Breakable> ().endurance);
		// By 0.35 s hits have brought the wall's endurance to 2 and the shake has moved it off its
		// resting point (5, 0.5).
		Assert.False (wall.transform.position.x == 5 && wall.transform.position.y == 0.5f);
		Run (0.3f);
		// 0.3 s later the shake has ended and the wall is exactly back at that point.
		Assert.True (wall.transform.position.x == 5 && wall.transform.position.y == 0.5f);
		Assert.NotNull (GameObject.Find ("HitEffect(Clone)"));
		Input.Set ("Fire1_2", 1);
		Run (0.5f);
		// Half a second of fire from player 2 breaks the wall.
		Assert.True (wall == null);
	}

	[Fact]
	public void AreasDamageHealAndTakeTurns () {
		GameController gc = Match (2);
		TankController p1 = gc.player [0], p2 = gc.player [1];
		p1.transform.position = GameObject.Find ("Barrier_DamageArea").transform.position;
		p2.transform.position = GameObject.Find ("Barrier_Heal").transform.position;
		p2.hp = 8;
		Input.Set ("Horizontal_1", 1);
		Input.Set ("Horizontal_2", 1);
		Barrier_HealSwitch first = GameObject.Find ("Barrier_HealSwitchA").GetComponent<Barrier_HealSwitch> ();
		Run (3.05f);
		// In 3.05 s player 1 loses 3 HP on the damage area, about 1 per second, and player 2 heals
		// from 8 to its maximum of 10.
		Assert.Equal (7, p1.hp);
		Assert.Equal (10, p2.hp);
		// The heal switch hands over to its partner within that time and comes back after 5 s
		// more.
		Assert.False (first.gameObject.activeSelf);
		Assert.True (first.another.gameObject.activeSelf);
		Run (5);
		Assert.True (first.gameObject.activeSelf);
		Assert.False (first.another.gameObject.activeSelf);
		p1.hp = p2.hp = 10;
		p2.transform.position = p1.transform.position;
		Run (2.05f);
		// Two tanks on the damage area each lose 2 in 2.05 s.
		Assert.Equal (new [] { 8, 8 }, new [] { p1.hp, p2.hp });
	}

	[Fact]
	public void TheConveyorPushesOnceInPlayAndTheWarpMovesBullets () {
		PlayerPrefs.SetInt ("PlayerNumber", 2);
		Load ("Stage1");
		// Only 0.1 s has run, so the tank is placed on the conveyor during the countdown.
		Run (0.1f);
		TankController p1 = GameObject.Find ("GameController").GetComponent<GameController> ().player [0];
		p1.transform.position = GameObject.Find ("Barrier_OneWay").transform.position;
		Run (3);
		// At 3.1 s the tank is still at the conveyor's x of -1.5; 0.9 s later, after the
		// countdown, it has been pushed past -1.
		Assert.Equal (-1.5f, p1.transform.position.x);
		Run (0.9f);
		Assert.True (p1.transform.position.x > -1);
		Input.Set ("Fire1_1", 1);
		Run (2 / 60f);
		GameObject bullet = GameObject.FindGameObjectWithTag ("Bullet");
		bullet.transform.position = GameObject.Find ("Barrier_WarpA").transform.position;
		Run (1 / 60f);
		// A bullet placed on WarpA is at x 7 one frame later, and it keeps that x while it goes on
		// moving.
		Assert.Equal (7, bullet.transform.position.x);
		Run (0.3f);
		Assert.Equal (7, bullet.transform.position.x);
		Assert.True (bullet.transform.position.y > -4);
	}

	[Fact]
	public void ItemsSpawnLeaveBarriersAndPowerUpForAWhile () {
		GameController gc = Match (2);
		Run (1.5f);
		GameObject item = GameObject.Find ("Item_PowerUp(Clone)");
		// The first item, 1.5 s after the countdown, lies within x ±7 and y ±4.
		Assert.InRange (item.transform.position.x, -7, 7);
		Assert.InRange (item.transform.position.y, -4, 4);
		item.transform.position = GameObject.Find ("Barrier").transform.position;
		Run (1 / 30f);
		// An item placed on a barrier is removed within 1/30 s.
		Assert.True (item == null);
		Run (5);
		item = GameObject.Find ("Item_PowerUp(Clone)");
		item.transform.position = gc.player [0].transform.position;
		Run (1 / 30f);
		BulletController bullet = gc.player [0].bullet.GetComponent<BulletController> ();
		// A power-up changes the bullet from 2 attack, 1.5 range, 0.3 interval and 6 speed to 3,
		// 2, 0.2 and 8.
		Assert.Equal (new [] { 3, 2, 0.2f, 8 }, new [] { bullet.attack, bullet.range, bullet.interval, bullet.speed }.Select (v => (float)System.Math.Round (v, 3)));
		item.transform.position = gc.player [1].transform.position;
		Run (1 / 30f);
		// Player 2 touching an item player 1 has already taken changes nothing.
		Assert.Equal (3, bullet.attack);
		Run (5);
		Assert.Equal (new [] { 2, 1.5f, 0.3f, 6 }, new [] { bullet.attack, bullet.range, bullet.interval, bullet.speed }.Select (v => (float)System.Math.Round (v, 3)));
		Assert.True (item == null);
		item = GameObject.Find ("Item_PowerUp(Clone)");
		// The item is renamed so that the next Find returns a newer item.
		item.name = "Taken";
		item.transform.position = gc.player [0].transform.position;
		Run (4.9f);
		GameObject.Find ("Item_PowerUp(Clone)").transform.position = gc.player [1].transform.position;
		Run (1 / 30f);
		// A second power-up, taken by player 2 while player 1's is still running, brings the
		// attack read through player 1's bullet to 4.
		Assert.Equal (4, bullet.attack);
		Run (5.2f);
		Assert.Equal (new [] { 2, 1.5f, 0.3f, 6 }, new [] { bullet.attack, bullet.range, bullet.interval, bullet.speed }.Select (v => (float)System.Math.Round (v, 3)));
		GameObject.Find ("Item_PowerUp(Clone)").transform.position = gc.player [0].transform.position;
		Run (1 / 30f);
		Load ("Title");
		// Leaving the scene while a power-up is running puts the attack back to 2.
		Assert.Equal (2, bullet.attack);
	}

	[Fact]
	public void TheHudFollowsHpTeamAndRounds () {
		PlayerPrefs.SetInt ("isTeam", 1);
		GameController gc = Match (2, 1, 2);
		TankController p1 = gc.player [0];
		HPbarOnStage onStage = GameObject.Find ("HPbarOnStage1(Clone)").GetComponent<HPbarOnStage> ();
		Transform rounds = GameObject.Find ("Rounds1").transform;
		p1.hp = 5;
		Input.Set ("Fire1_1", 1);
		Run (1 / 30f);
		// One frame after HP is set to 5, the gauge width is 100 and the stage bar reads 5 of 10,
		// 0.7 above the tank.
		Assert.Equal (100, GameObject.Find ("HPBar1").GetComponent<UI_HPbar> ().gauge_rt.sizeDelta.x);
		Assert.Equal (5, onStage.hpbar.value);
		Assert.Equal (10, onStage.hpbar.maxValue);
		Assert.Equal (p1.transform.position.y + 0.7, onStage.transform.position.y, 3);
		Assert.Equal ("Team1", onStage.teamImage.sprite.name);
		// One shot leaves five full rounds and the last one empty.
		Assert.Equal ("RoundFull RoundFull RoundFull RoundFull RoundFull RoundEmpty", Sprites (rounds));
		Run (2.1f);
		// After 2.1 s more of holding fire, only the first slot shows a round reloading.
		Assert.Equal ("RoundReload RoundEmpty RoundEmpty RoundEmpty RoundEmpty RoundEmpty", Sprites (rounds));
		p1.hp = 0;
		Run (1 / 30f);
		// The on-stage bar is destroyed together with its tank.
		Assert.True (onStage == null);
	}

	static string Sprites (Transform rounds) {
		// Reads the sprite names of the first six children of the rounds panel in child order and
		// joins them with spaces.
		return string.Join (" ", Enumerable.Range (0, 6).Select (i => rounds.GetChild (i).GetComponent<Image> ().sprite.name));
	}

	[Fact]
	public void TheTrailFliesAndEnds () {
		PlayerPrefs.SetInt ("PlayerNumber", 2);
		Load ("Stage1");
		GameObject trail = GameObject.Find ("Trail");
		Run (1);
		// With no input, the trail is at x -6 after 1 s.
		Assert.Equal (-6, trail.transform.position.x, 1);
		Input.Set ("Horizontal_1", 1);
		Run (1 / 60f);
		// Any turn input removes the trail within one frame.
		Assert.True (trail == null);
		Input.Set ("Horizontal_1", 0);
		Load ("Stage1");
		trail = GameObject.Find ("Trail");
		Run (2.9f);
		// With no input, the trail ends between 2.9 s and 3.1 s.
		Assert.True (trail != null);
		Run (0.2f);
		Assert.True (trail == null);
		Load ("Stage1");
		trail = GameObject.Find ("Trail");
		Run (0.1f);
		// The trail is also removed when a Player-tagged object touches it.
		GameObject.FindGameObjectWithTag ("Player").transform.position = trail.transform.position;
		Run (1 / 60f);
		Assert.True (trail == null);
	}
}
