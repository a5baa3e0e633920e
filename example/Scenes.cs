// The example's scenes: Unity's part, built in code the way each scene file would lay it out, with
// the scripts of src/ wired as their fields need. Art is blank placeholder sprites.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and registers the builders in Engine.scenes, so a scene load
/// runs the matching method at the end of a frame. Small helpers make positioned objects,
/// colliders, placeholder sprites and click buttons, and the scene methods chain them and set the
/// scripts' public fields directly, linking scripts to each other by reference. Objects meant to be
/// spawned, such as machines, bullets, effects and UI pieces, are built like any other object and
/// then passed through Engine.MakePrefab, which drops them and their children from the running
/// scene. Stage1 and Stage2 share one builder, so they lay out the same match.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Each builder runs inside Engine.Step after the old scene's objects are killed. The scripts
	/// it adds get their Start only on the following Step, because that frame's Start pass has
	/// already gone by.
	/// </summary>
	public static void Register () {
		Engine.scenes ["Title"] = Title;
		Engine.scenes ["TeamSelect"] = TeamSelect;
		Engine.scenes ["Select"] = Select;
		Engine.scenes ["StageSelect"] = StageSelect;
		Engine.scenes ["Stage1"] = Stage;
		Engine.scenes ["Stage2"] = Stage;
	}

	/// <summary>
	/// The position is set after parenting, as localPosition, so with a parent x and y are offsets
	/// from it; z is always 0.
	/// </summary>
	static GameObject Obj (string name, float x, float y, GameObject parent = null) {
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.SetParent (parent.transform, false);
		}
		go.transform.localPosition = new Vector3 (x, y);
		return go;
	}

	/// <summary>
	/// Every call makes a new Sprite, so two calls with the same name give two distinct objects
	/// that share only the name.
	/// </summary>
	static Sprite Art (string name) {
		return new Sprite { name = name };
	}

	/// <summary>
	/// The host reports an overlap only when at least one collider of the pair has a Rigidbody2D,
	/// so body decides whether this collider can meet body-less ones such as walls and areas. The
	/// method returns go so calls can chain.
	/// </summary>
	static GameObject Circle (GameObject go, float radius, bool trigger, bool body) {
		CircleCollider2D c = go.AddComponent<CircleCollider2D> ();
		c.radius = radius;
		c.isTrigger = trigger;
		if (body) {
			go.AddComponent<Rigidbody2D> ();
		}
		return go;
	}

	/// <summary>
	/// The host's overlap test ignores rotation and treats the box as half of width and height on
	/// each side of the object's position.
	/// </summary>
	static GameObject Box (GameObject go, float width, float height, bool trigger, bool body) {
		BoxCollider2D c = go.AddComponent<BoxCollider2D> ();
		c.size = new Vector2 (width, height);
		c.isTrigger = trigger;
		if (body) {
			go.AddComponent<Rigidbody2D> ();
		}
		return go;
	}

	/// <summary>
	/// Listeners are combined into one delegate and run in the order added. Nothing here fires
	/// them; only a later call to onClick.Invoke does.
	/// </summary>
	static Button Click (GameObject go, Action click) {
		go.AddComponent<Image> ();
		Button button = go.AddComponent<Button> ();
		button.onClick.AddListener (click);
		return button;
	}

	static void Title () {
		GameObject logo = Obj ("Logo", 0, 2);
		logo.AddComponent<RectTransform> ();
		// The logo has a body but no collider, so the host moves it by its Rigidbody2D but never
		// reports it in an overlap.
		logo.AddComponent<Rigidbody2D> ();
		logo.AddComponent<UI_LogoX> ().rotateSpped = 100;
		GameObject music = Obj ("Music", 0, 0);
		music.tag = "AudioSource";
		music.AddComponent<AudioSource> ();
		music.AddComponent<DontDestroyOnLoad> ().destroySceneName = new [] { "Stage1", "Stage2" };
		Obj ("ESC", 0, 0).AddComponent<ESC> ();
		GameObject start = Obj ("StartButton", 0, -2);
		UI_Cancel load = start.AddComponent<UI_Cancel> ();
		// The lambda captures load, the UI_Cancel on this same button, so the click goes through
		// that script's LoadPreScene.
		Click (start, () => load.LoadPreScene ("TeamSelect"));
		start.AddComponent<TeamButton> ().fisrtSelect = true;
		start.AddComponent<UI_isFocused> ();
	}

	static void TeamSelect () {
		for (int n = 1; n <= 4; n++) {
			// Panels for players 1 to 4 sit at x = 4n - 10, that is -6, -2, 2 and 6, and each
			// reads its own Vertical_n and Fire1_n inputs.
			GameObject panel = Obj ("TeamPicker" + n, 4 * n - 10, 0);
			UI_Select_Canvas uic = panel.AddComponent<UI_Select_Canvas> ();
			uic.playerNumber = n;
			ButtonSelect select = panel.AddComponent<ButtonSelect> ();
			select.inputVertical = "Vertical_" + n;
			select.inputFire = "Fire1_" + n;
			select.uic = uic;
			select.item = new Image[3];
			select.normalSprite = new Sprite[3];
			select.highlightedSprite = new Sprite[3];
			select.pressedSprite = new Sprite[3];
			for (int i = 0; i < 3; i++) {
				select.item [i] = Obj ("Team" + i, 0, 1 - i, panel).AddComponent<Image> ();
				// The chained assignment puts the same Sprite in the image and in normalSprite, so
				// each row starts showing its normal art; team rows sit at y 1, 0 and -1.
				select.item [i].sprite = select.normalSprite [i] = Art ("Team" + i);
				select.highlightedSprite [i] = Art ("Team" + i + "Highlighted");
				select.pressedSprite [i] = Art ("Team" + i + "Pressed");
			}
		}
	}

	static void Select () {
		for (int n = 1; n <= 4; n++) {
			GameObject root = Obj ("SelectPanel" + n, 4 * n - 10, 0);
			UI_ItemSelect select = root.AddComponent<UI_ItemSelect> ();
			select.inputHorizontal = "Horizontal_" + n;
			select.inputVertical = "Vertical_" + n;
			select.inputFire = "Fire1_" + n;
			select.playerNum = n;
			select.is1P = n == 1;
			UI_Select_Canvas uic = root.AddComponent<UI_Select_Canvas> ();
			uic.playerNumber = n;
			select.uic = uic;
			// There are two machine options and four weapon options. SelectMove saves its index
			// under the key on Start and on every step: for example, player 2 stepping left from
			// machine 0 stores (0 - 1 + 2) % 2 = 1 under PlayerMachine2P.
			uic.sm_m = Choice (root, "Machine", "PlayerMachine" + n + "P", 2, 0);
			uic.sm_w = Choice (root, "Weapon", "PlayerWeapon" + n + "P", 4, 1);
			// uic.sm_m.gameObject is read now, to parent the arrows, so sm_m and sm_w must be
			// assigned before these lines; the lambdas call Move on that row's SelectMove.
			select.machineButton = new [] { Click (Obj ("Left", -1, 0, uic.sm_m.gameObject), () => uic.sm_m.Move (-1)),
				Click (Obj ("Right", 1, 0, uic.sm_m.gameObject), () => uic.sm_m.Move (1)) };
			select.weaponButton = new [] { Click (Obj ("Left", -1, 0, uic.sm_w.gameObject), () => uic.sm_w.Move (-1)),
				Click (Obj ("Right", 1, 0, uic.sm_w.gameObject), () => uic.sm_w.Move (1)) };

			GameObject ready = Obj ("Ready", 0, -0.5f, root);
			UI_Select_OK ok = ready.AddComponent<UI_Select_OK> ();
			// Click takes the method group, so the Ready button calls isClicked on this panel's
			// own UI_Select_OK.
			select.readyButton = Click (ready, ok.isClicked);
			ok.uic = uic;
			ok.readySE = ready.AddComponent<AudioSource> ();
			ok.cancelSE = ready.AddComponent<AudioSource> ();
			ok.ready = new SpriteState { highlightedSprite = Art ("ReadyOn"), disabledSprite = Art ("ReadyOnDim") };
			ok.cancel = new SpriteState { highlightedSprite = Art ("ReadyOff"), disabledSprite = Art ("ReadyOffDim") };
			// The button starts with the cancel sprite pair.
			select.readyButton.spriteState = ok.cancel;
			// Only player 1's panel gets a Cancel button. Its UI_SpriteSwap takes order 3, after
			// the rows' 0 and 1.
			if (n == 1) {
				GameObject cancel = Obj ("Cancel", 0, -1.5f, root);
				UI_Cancel load = cancel.AddComponent<UI_Cancel> ();
				select.cancel = Click (cancel, () => load.LoadPreScene ("TeamSelect"));
				Swap (cancel, 3);
			}
		}
	}

	/// <summary>
	/// A row of the select panel: its frame swaps sprites (row 1 its animator), and a SelectMove
	/// shows and saves the player's choice.
	/// </summary>
	static SelectMove Choice (GameObject root, string name, string key, int options, int order) {
		// Rows sit at y = 1.5 - order, so Machine is at 1.5 and Weapon at 0.5 in the panel.
		GameObject row = Obj (name, 0, 1.5f - order, root);
		row.AddComponent<Image> ();
		// Only the weapon row, order 1, gets an Animator.
		if (order == 1) {
			row.AddComponent<Animator> ();
		}
		Swap (row, order);
		SelectMove choice = row.AddComponent<SelectMove> ();
		choice.key = key;
		choice.image = Obj (name + "Image", 0, 0, row).AddComponent<Image> ();
		choice.option = new Sprite[options];
		for (int i = 0; i < options; i++) {
			// Option sprites are named from the row, for example Weapon0 to Weapon3.
			choice.option [i] = Art (name + i);
		}
		return choice;
	}

	/// <summary>
	/// Sprite names come from the row's own name, for example MachineNormal and MachineHighlighted.
	/// </summary>
	static void Swap (GameObject row, int order) {
		UI_SpriteSwap swap = row.AddComponent<UI_SpriteSwap> ();
		swap.order = order;
		swap.normal = Art (row.name + "Normal");
		swap.highlighted = Art (row.name + "Highlighted");
		swap.normalAnim = new RuntimeAnimatorController { name = "Normal" };
		swap.active = new RuntimeAnimatorController { name = "Active" };
	}

	static void StageSelect () {
		Image thumbnail = Obj ("Thumbnail", 0, 3, null).AddComponent<Image> ();
		Image stageName = Obj ("StageNameImage", 0, 2, null).AddComponent<Image> ();
		string[] names = { "Stage1", "Stage2", "Random" };
		for (int i = 0; i < 3; i++) {
			// The buttons sit at x -4, 0 and 4 as 2 by 1 boxes with a Rigidbody2D. The cursors are
			// trigger circles without bodies, so the body on the button lets the host report their
			// overlap.
			GameObject go = Box (Obj (names [i] + "Button", 4 * i - 4, 0), 2, 1, false, true);
			UI_StageSelectButton stage = go.AddComponent<UI_StageSelectButton> ();
			// The third button has an empty nextStageName and gets both stage names in stageName
			// instead; the first two get an empty array.
			stage.nextStageName = i < 2 ? names [i] : "";
			stage.stageName = i < 2 ? new string[0] : new [] { "Stage1", "Stage2" };
			stage.fisrtSelect = i == 0;
			// All three buttons write to the same thumbnail and stage-name images.
			stage.thumbneil = thumbnail;
			stage.sprite = Art (names [i] + "Thumbnail");
			stage.stageNameImage = stageName;
			stage.stageNameSprite = Art (names [i] + "Name");
			// The three listeners run thumbnail, then name, then scene, in the order added.
			Button button = Click (go, stage.ChangeThumbneil);
			button.onClick.AddListener (stage.ChangeStageName);
			button.onClick.AddListener (stage.ChangeGameScene);
			if (i == 0) {
				go.AddComponent<UI_isFocused> ();
			}
		}
		GameObject cancel = Box (Obj ("CancelButton", 0, -3), 2, 1, false, true);
		UI_Cancel load = cancel.AddComponent<UI_Cancel> ();
		Click (cancel, () => load.LoadPreScene ("Select"));
		for (int n = 1; n <= 4; n++) {
			// Cursors start at x -6, -2, 2 and 6 at y -2, each given the bounds (-8,-4.5) to
			// (8,4.5).
			CursorScript cursor = Circle (Obj ("Cursor" + n, 4 * n - 10, -2), 0.1f, true, false).AddComponent<CursorScript> ();
			cursor.speed = 0.1f;
			cursor.MinScreen = new Vector2 (-8, -4.5f);
			cursor.MaxScreen = new Vector2 (8, 4.5f);
			cursor.P = n;
			cursor.cursor = new Texture2D { name = "Cursor" };
		}
	}

	/// <summary>
	/// Each call builds and registers a separate prefab, so each machine and each heal area holds
	/// its own effect. The hit effect, made once at the top of Stage, is shared.
	/// </summary>
	static GameObject Effect (string name, float second) {
		GameObject effect = Obj (name, 0, 0);
		effect.AddComponent<DestroyEffect> ().second = second;
		return Engine.MakePrefab (effect);
	}

	static GameObject Machine (string name, int hp, float move, float rotate, int magazine, int reload, GameObject bomb) {
		GameObject machine = Circle (Obj (name, 0, 0), 0.4f, false, true);
		machine.tag = "Player";
		TankController tank = machine.AddComponent<TankController> ();
		tank.hp = hp;
		tank.MoveSpeed = move;
		tank.RotateSpeed = rotate;
		tank.magazine = magazine;
		tank.timeReload = reload;
		tank.bomb = bomb;
		// Tip is built as a child, so it is copied along with the machine whenever the prefab is
		// cloned.
		tank.tip = Obj ("Tip", 0, 0.6f, machine);
		FieldLoop loop = machine.AddComponent<FieldLoop> ();
		loop.limit_x = new Vector2 (-8, 8);
		loop.limit_y = new Vector2 (-5, 5);
		return Engine.MakePrefab (machine);
	}

	/// <summary>
	/// No MakePrefab here: the caller first adds the weapon script, then takes the object out of
	/// the scene.
	/// </summary>
	static GameObject Bullet (string name, int attack, float speed, float interval, float range) {
		GameObject bullet = Circle (Obj (name, 0, 0), 0.1f, false, true);
		bullet.tag = "Bullet";
		BulletController controller = bullet.AddComponent<BulletController> ();
		controller.attack = attack;
		controller.speed = speed;
		controller.interval = interval;
		controller.range = range;
		controller.sprite = Obj ("Sprite", 0, 0, bullet);
		return bullet;
	}

	/// <summary>
	/// The match. Machines 0 and 1; weapons 0 normal, 1 three-way, 2 bound, 3 bomb. Players 1 to 4
	/// start at (-5,-3), (5,3), (-1.5,-3) and (1.5,3), players 2 and 4 facing -y; each column holds
	/// walls or areas (see README).
	/// </summary>
	static void Stage () {
		GameObject hit = Effect ("HitEffect", 0.5f);
		GameObject gcObject = Obj ("GameController", 0, 0);
		gcObject.tag = "GameController";
		GameController gc = gcObject.AddComponent<GameController> ();
		gc.machinePrefab = new [] { Machine ("Machine0", 10, 1.5f, 3, 6, 3, Effect ("BombEffect", 1)),
			Machine ("Machine1", 14, 1, 2, 4, 4, Effect ("BombEffect", 1)) };

		// normal serves both as weapon 0 and as ThreeBullets' bullet. It becomes a prefab only in
		// the weapon list below, still inside this builder, so it never gets a frame in the scene.
		GameObject normal = Bullet ("NormalBullet", 2, 6, 0.3f, 1.5f);
		normal.AddComponent<NormalBullet> ();
		GameObject three = Bullet ("ThreeBullets", 1, 5, 0.6f, 1.2f);
		ThreeBullets threeWay = three.AddComponent<ThreeBullets> ();
		threeWay.angle = 15;
		threeWay.bullet = normal;
		threeWay.effect = hit;
		GameObject bound = Bullet ("BoundBullet", 2, 4, 0.5f, 2.5f);
		bound.AddComponent<BoundBullet> ();
		GameObject debris = Bullet ("Debris", 1, 0, 0, 0.5f);
		DebrisBullet debrisBullet = debris.AddComponent<DebrisBullet> ();
		debrisBullet.speed = 4;
		debrisBullet.effect = hit;
		GameObject bomb = Bullet ("BombBullet", 3, 3, 1, 3);
		BombBullet bombBullet = bomb.AddComponent<BombBullet> ();
		bombBullet.time = 1;
		// Debris is not among the weapons; it is reachable only through BombBullet.bullet.
		bombBullet.bullet = Engine.MakePrefab (debris);
		bombBullet.effect = hit;
		gc.weaponPrefab = new [] { Engine.MakePrefab (normal), Engine.MakePrefab (three), Engine.MakePrefab (bound), Engine.MakePrefab (bomb) };
		gc.playerPosition = new [] { new Vector2 (-5, -3), new Vector2 (5, 3), new Vector2 (-1.5f, -3), new Vector2 (1.5f, 3) };

		gc.canvas = Obj ("Canvas", 0, 0);
		GameObject round = Obj ("Round", 0, 0);
		round.AddComponent<Image> ();
		// Round is the template that every UI_BulletUI below uses as its bullet, so it is taken
		// out of the scene at once.
		Engine.MakePrefab (round);
		gc.lowerCanvas = new GameObject[3];
		// lowerCanvas[n - 2] holds the layout for n players, so index 0 has two HP bars and index
		// 2 has four. Bars and round rows sit at x = 4i - 6, that is -6, -2, 2 and 6.
		for (int n = 2; n <= 4; n++) {
			GameObject lower = Obj ("LowerCanvas" + n + "P", 0, -4.5f);
			UI_LowerCanvas canvas = lower.AddComponent<UI_LowerCanvas> ();
			canvas.HPBar = new GameObject[n];
			for (int i = 0; i < n; i++) {
				UI_HPbar bar = Obj ("HPBar" + (i + 1), 4 * i - 6, 0, lower).AddComponent<UI_HPbar> ();
				bar.playerNumber = i + 1;
				bar.gauge_rt = Obj ("Gauge", 0, 0, bar.gameObject).AddComponent<RectTransform> ();
				bar.gauge_rt.sizeDelta = new Vector2 (200, 20);
				canvas.HPBar [i] = bar.gameObject;
				GameObject rounds = Obj ("Rounds" + (i + 1), 4 * i - 6, -0.5f, lower);
				rounds.AddComponent<RectTransform> ().sizeDelta = new Vector2 (240, 30);
				UI_BulletUI ui = rounds.AddComponent<UI_BulletUI> ();
				ui.P = i + 1;
				ui.bullet = round;
				ui.bullet_full = Art ("RoundFull");
				ui.bullet_empty = Art ("RoundEmpty");
				ui.bullet_reload = Art ("RoundReload");
			}
			gc.lowerCanvas [n - 2] = Engine.MakePrefab (lower);
		}
		gc.hpbarOnStage = new GameObject[4];
		// There are four on-stage bars, one per player slot, and each is its own prefab.
		for (int i = 0; i < 4; i++) {
			GameObject bar = Obj ("HPbarOnStage" + (i + 1), 0, 0);
			HPbarOnStage onStage = bar.AddComponent<HPbarOnStage> ();
			onStage.plusPosition = new Vector3 (0, 0.7f);
			onStage.hpbar = bar.AddComponent<Slider> ();
			onStage.teamImage = bar.AddComponent<SpriteRenderer> ();
			onStage.teamSprite = new [] { Art ("Team0"), Art ("Team1"), Art ("Team2") };
			gc.hpbarOnStage [i] = Engine.MakePrefab (bar);
		}
		gc.countDown = Obj ("CountDown", 0, 0);
		gc.Finish = Obj ("Finish", 0, 0);
		gc.Finish.SetActive (false);

		// Player 1's column (x -5): a damage area, then a wall.
		Barrier_DamageArea damage = Box (Obj ("Barrier_DamageArea", -5, -1.5f), 1.5f, 1, true, false).AddComponent<Barrier_DamageArea> ();
		damage.damagePerSec = 1;
		damage.effect = hit;
		// The wall has no body and is not a trigger, so it meets only bodies such as machines and
		// bullets. The host sends them OnCollisionEnter2D once per contact and never blocks their
		// movement.
		GameObject wall = Box (Obj ("Barrier", -5, 1.5f), 1.5f, 0.5f, false, false);
		wall.tag = "Barrier";
		wall.AddComponent<Barrier> ().HitEffect = hit;
		// Player 2's column (x 5): a heal area, then a breakable wall.
		Heal (Obj ("Barrier_Heal", 5, 2), 1);
		GameObject breakable = Box (Obj ("Barrier_Breakable", 5, 0.5f), 1.5f, 0.5f, false, false);
		breakable.tag = "Barrier";
		breakable.AddComponent<Barrier_Breakable> ().endurance = 4;
		// Player 3's column (x -1.5): a conveyor pushing +x, then a warp to (7,-4).
		Barrier_OneWay conveyor = Box (Obj ("Barrier_OneWay", -1.5f, -1.5f), 1.5f, 1, true, false).AddComponent<Barrier_OneWay> ();
		conveyor.speed = 120;
		conveyor.direction = new Vector2 (1, 0);
		conveyor.gc = gc;
		Barrier_Warp warpA = Circle (Obj ("Barrier_WarpA", -1.5f, 1.5f), 0.3f, true, false).AddComponent<Barrier_Warp> ();
		Barrier_Warp warpB = Circle (Obj ("Barrier_WarpB", 7, -4), 0.3f, true, false).AddComponent<Barrier_Warp> ();
		// Each warp names the other's GameObject, so the link works in both directions.
		warpA.otherWarp = warpB.gameObject;
		warpB.otherWarp = warpA.gameObject;
		// Player 4's column (x 1.5): two heal areas that take turns.
		Barrier_HealSwitch switchA = Heal (Obj ("Barrier_HealSwitchA", 1.5f, 1.5f), 1).AddComponent<Barrier_HealSwitch> ();
		Barrier_HealSwitch switchB = Heal (Obj ("Barrier_HealSwitchB", 1.5f, -0.5f), 1).AddComponent<Barrier_HealSwitch> ();
		switchA.isFirst = true;
		switchA.switchTime = switchB.switchTime = 5;
		switchA.another = switchB;
		switchB.another = switchA;
		// B starts inactive while A carries isFirst, and both share a switch time of 5.
		switchB.gameObject.SetActive (false);

		// The item is a trigger with a body, so it can also meet the body-less walls and areas.
		GameObject item = Circle (Obj ("Item_PowerUp", 0, 0), 0.3f, true, true);
		item.AddComponent<Item> ();
		Item_PowerUp powerUp = item.AddComponent<Item_PowerUp> ();
		powerUp.attack = 1;
		powerUp.range = 0.5f;
		powerUp.interval = 0.1f;
		powerUp.speed = 2;
		powerUp.time = 5;
		Obj ("Sprite", 0, 0, item);
		ItemGenerator generator = Obj ("ItemGenerator", 0, 0).AddComponent<ItemGenerator> ();
		generator.item = new [] { Engine.MakePrefab (item) };
		generator.minPos = new Vector2 (-7, -4);
		generator.maxPos = new Vector2 (7, 4);
		generator.interval = 5;

		// The trail is not made a prefab, so it stays in the scene from the first frame, at
		// (-7,4).
		trailContoller trail = Circle (Obj ("Trail", -7, 4), 0.1f, false, true).AddComponent<trailContoller> ();
		trail.speed = 1;
		trail.dir = new Vector2 (1, 0);
		trail.lifetime = 3;
		trail.playerNumber = 1;
		Obj ("AI", 0, 4).AddComponent<AI> ().targetPlayer = gcObject;
	}

	static GameObject Heal (GameObject area, float secondPerHeal) {
		// Each heal area is a 1.5 by 0.6 trigger box without a body, and it gets a fresh
		// HealEffect prefab through Effect.
		Barrier_Heal heal = Box (area, 1.5f, 0.6f, true, false).AddComponent<Barrier_Heal> ();
		heal.secondPerHeal = secondPerHeal;
		heal.effect = Effect ("HealEffect", 0.5f);
		return area;
	}
}
