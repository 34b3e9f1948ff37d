// The engine's part, done by Unity in the game: builds the three scenes in code, steps frames, and
// takes typed lines as a player's taps, animation events, trigger contacts and outside calls.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code, then runs typed commands one at a time. Each command calls or sets
/// members by reflection, and a frame of the engine is stepped after it.
/// </summary>
public static class Example
{
	/// <summary>
	/// Trigger messages are looked up with these flags, so a private OnTriggerEnter, OnTriggerStay
	/// or OnTriggerExit on a component is still reached.
	/// </summary>
	const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	/// <summary>
	/// Typed calls reach only public instance members, the ones a button or another script could
	/// name; a private member gives "unknown member".
	/// </summary>
	const BindingFlags tap = BindingFlags.Instance | BindingFlags.Public;

	public static void Main ()
	{
		// Scenes must be registered before LoadLevel, since LoadLevel looks the name up among the
		// registered scenes and a name not found leaves nothing to load.
		Register ();
		// This only marks the scene; it is built at the end of the next frame.
		Application.LoadLevel ("Splash");
		// The first frame ends by building Splash; the second gives its live behaviours Start and
		// Update, and the third another Update, before any typed line is read.
		for (int i = 0; i < 3; i++)
			Engine.Frame ();
		string line;
		// ReadLine returns null at the end of input, which ends the loop.
		while ((line = Console.ReadLine ()) != null)
			Run (line);
		// Values set through PlayerPrefs reach the file here at the end of input, besides any Save
		// made while running.
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// One command, then one frame; wait runs its seconds' frames instead.
	/// </summary>
	public static void Run (string line)
	{
		// Runs of spaces count as one, so "key  Escape" still splits into two words.
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Every command but wait steps exactly one frame after it.
		int frames = 1;
		// A blank line does nothing and steps no frame.
		if (w.Length == 0)
			return;
		// A missing word (w [1] or w [2] read past the end), an unknown key name or an unreadable
		// number throws here, prints "unknown command" and steps no frame; errors inside the
		// called members are caught in Act instead.
		try {
			switch (w [0]) {
			case "key":
				// The key lasts one frame only: Engine.Frame clears it after OnGUI, so "key
				// Escape" is seen by that frame's Update and OnGUI and then gone.
				Engine.key = Enum.Parse<KeyCode> (w [1]);
				break;
			case "enter":
			case "stay":
			case "exit":
				// A trigger whose collider was turned off reports nothing.
				var trigger = GameObject.Find (w [1])?.GetComponent<Collider> ();
				// The message name comes from the command word, so "enter" becomes OnTriggerEnter;
				// the third word names the other object, which Value turns into its first
				// Collider, so "enter doorTrigger Player" passes the Player's BoxCollider to
				// doorTrigger. An object that is not found or has no collider still goes on to
				// Act, which reports a missing object.
				if (trigger == null || trigger.enabled)
					Act (w [1], "OnTrigger" + char.ToUpper (w [0] [0]) + w [0].Substring (1), all, w [2]);
				break;
			case "wait":
				// Seconds become frames at 30 a second, cut toward zero: "wait 1.5" runs 45
				// frames, while "wait 0.02" gives 0 and steps none.
				frames = (int) (float.Parse (w [1], CultureInfo.InvariantCulture) * 30);
				break;
			case "show":
				// Only root objects are started here; Show walks their children itself.
				foreach (var o in Engine.objects.Where (o => o.transform.parent == null))
					Show (o, "");
				break;
			default:
				// Only billing answers a purchase.
				Act (w [0], w [1], w [1] == "PurchaseSuccessful" ? BindingFlags.Default : tap, w.Skip (2).ToArray ());
				break;
			}
		} catch (Exception) {
			Console.WriteLine ("unknown command " + line);
			return;
		}
		// wait's count replaces the single frame; a count of zero or less steps none.
		for (int i = 0; i < frames; i++)
			Engine.Frame ();
	}

	/// <summary>
	/// Calls the member on the object and each of its components that has it, or sets it where
	/// it is a field or property, where the access reaches it.
	/// </summary>
	static void Act (string name, string member, BindingFlags access, params string[] values)
	{
		// Find returns the first live object of that name, so an inactive object, or one under an
		// inactive parent, is an "unknown object".
		var o = GameObject.Find (name);
		if (o == null) {
			Console.WriteLine ("unknown object " + name);
			return;
		}
		bool found = false;
		// The GameObject itself is tried first, then every component including its Transform; the
		// member is applied on each target that has it, not only the first.
		foreach (var target in o.GetComponents<Component> ().Prepend<object> (o)) {
			var type = target.GetType ();
			// A method matches on name and argument count only; among overloads with the same
			// count the first GetMethods returns is used, and generic methods are skipped because
			// no type arguments can be given.
			var method = type.GetMethods (access).FirstOrDefault (m => m.Name == member && !m.IsGenericMethod && m.GetParameters ().Length == values.Length);
			var field = type.GetField (member, access);
			var property = type.GetProperty (member, access);
			try {
				// A method wins over a field or property of the same name; a field or property is
				// set only when exactly one value is given.
				if (method != null)
					method.Invoke (target, method.GetParameters ().Select ((p, i) => Value (values [i], p.ParameterType)).ToArray ());
				else if (field != null && values.Length == 1)
					field.SetValue (target, Value (values [0], field.FieldType));
				else if (property?.GetSetMethod () != null && values.Length == 1)
					property.SetValue (target, Value (values [0], property.PropertyType));
				else
					continue;
			} catch (Exception e) {
				// An exception thrown inside the member arrives wrapped and its inner exception is
				// printed; a value that cannot be converted prints only its message. Either way
				// the target counts as found, so no "unknown member" follows.
				Console.WriteLine (e is TargetInvocationException ? "exception " + e.InnerException : e.Message);
			}
			found = true;
		}
		if (!found)
			Console.WriteLine ("unknown member " + member);
	}

	static object Value (string text, Type type)
	{
		// Anything that is not a Unity object is converted with the invariant culture: "0.5" gives
		// 0.5f for a float parameter and "true" gives true for a bool.
		if (!typeof (UnityEngine.Object).IsAssignableFrom (type))
			return Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
		var o = GameObject.Find (text);
		// The word "null" stands for no object unless a live object carries that name; any other
		// unknown name throws, and Act prints the message.
		if (o == null && text != "null")
			throw new ArgumentException ("unknown object " + text);
		// A GameObject parameter gets the object itself; a component type gets the object's first
		// component of that type, or null when it has none.
		return type == typeof (GameObject) ? o : o?.GetComponents<Component> ().FirstOrDefault (type.IsInstanceOfType);
	}

	static void Show (GameObject o, string indent)
	{
		// An inactive object is left out together with all its children, so only live objects are
		// printed.
		if (!o.activeSelf)
			return;
		// Position and rotation are added only when they are not all zero.
		var line = indent + o.name + Place (" at ", o.transform.localPosition) + Place (" turned ", o.transform.eulerAngles);
		foreach (var c in o.GetComponents<Component> ()) {
			if (c is Text text)
				line += " \"" + text.text + "\"";
			if (c is Slider slider)
				line += " value " + slider.value.ToString (CultureInfo.InvariantCulture);
			if (c is Button button && !button.interactable)
				line += " (not clickable)";
			if (c is AudioSource audio && audio.isPlaying)
				line += " (playing, volume " + audio.volume.ToString (CultureInfo.InvariantCulture) + ")";
			if (c is AI ai && ai.startShooting)
				line += " (shooting)";
			// Only the animator bools that are set true are listed, by name.
			if (c is Animator animator)
				foreach (var set in animator.bools.Where (p => p.Value))
					line += " (" + set.Key + ")";
			if (c is Animation animation && animation.clip != null)
				line += " (animation " + animation.clip + ")";
			// A disabled behaviour is marked with its type name, such as "(BoxCollider off)".
			if (c is Behaviour b && !b.enabled)
				line += " (" + c.GetType ().Name + " off)";
		}
		Console.WriteLine (line);
		// Children print below their parent, two spaces further in for each level down.
		for (int i = 0; i < o.transform.childCount; i++)
			Show (o.transform.GetChild (i).gameObject, indent + "  ");
	}

	static string Place (string label, Vector3 v)
	{
		// At most two decimals, with trailing zeros dropped: (1.234, 0, -2) prints " at (1.23, 0,
		// -2)"; only an exact zero vector prints nothing.
		return v.x == 0 && v.y == 0 && v.z == 0 ? "" : string.Format (CultureInfo.InvariantCulture, "{0}({1:0.##}, {2:0.##}, {3:0.##})", label, v.x, v.y, v.z);
	}

	static GameObject Go (string name, GameObject parent = null, bool active = true)
	{
		var o = new GameObject (name);
		// The parent is set first because whether the object is live, which the wake inside
		// SetActive checks, depends on it; during a scene build that wake is skipped and Load
		// wakes every object afterwards.
		if (parent != null)
			o.transform.SetParent (parent.transform);
		o.SetActive (active);
		return o;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new ()
	{
		// Each added component sits on a new object of the given name, so Find and typed commands
		// reach it by that name.
		return Go (name, parent, active).AddComponent<T> ();
	}

	static GameObject Dialogue (string name, GameObject parent)
	{
		// Dialogues start inactive, so Find and Show skip them until they are activated; each
		// carries an Animation whose clip Show prints.
		var dialogue = Go (name, parent, false);
		dialogue.AddComponent<Animation> ();
		return dialogue;
	}

	static soundManagerGamePlay Sound ()
	{
		var sound = Add<soundManagerGamePlay> ("sound");
		// Every public AudioSource field of soundManagerGamePlay gets its own child object named
		// after the field, so each sound can be found, shown or played by that name.
		foreach (var f in typeof (soundManagerGamePlay).GetFields ().Where (f => f.FieldType == typeof (AudioSource)))
			f.SetValue (sound, Add<AudioSource> (f.Name, sound.gameObject));
		return sound;
	}

	static SettingsX Settings (GameObject parent, soundManagerGamePlay sound)
	{
		var settings = Dialogue ("settingsDialogue", parent).AddComponent<SettingsX> ();
		// The dialogue field points at the settings component's own object.
		settings.settingsDialogue = settings.gameObject;
		settings.soundManager = sound;
		settings.joystickImage = Add<Image> ("joystickImage", settings.gameObject);
		settings.buttonsImage = Add<Image> ("buttonsImage", settings.gameObject);
		settings.musicSlider = Add<Slider> ("musicSlider", settings.gameObject);
		settings.soundSlider = Add<Slider> ("soundSlider", settings.gameObject);
		return settings;
	}

	static GameObject Store (GameObject parent, soundManagerGamePlay sound)
	{
		var store = Dialogue ("storeDialogue", parent).AddComponent<StoreScript> ();
		store.soundManager = sound;
		store.removeAdsButton = Go ("removeAdsButton", store.gameObject);
		store.noReloadButton = Go ("noReloadButton", store.gameObject);
		store.doubleHealthButton = Go ("doubleHealthButton", store.gameObject);
		store.unlimitedHealthButton = Go ("unlimitedHealthButton", store.gameObject);
		// The dialogue object is returned, not the StoreScript, for the callers' storeDialogue
		// fields.
		return store.gameObject;
	}

	static GameObject Loading (GameObject parent = null)
	{
		return Add<LaunchScene> ("loading", parent, false).gameObject;
	}

	public static void Register ()
	{
		// Registration order gives the build indices: Splash 0, MainMenu 1, GamePlay 2, the
		// numbers LoadLevelAsync takes. Splash's one object is told MainMenu as the scene to load
		// next.
		Engine.Register ("Splash", () => Add<SplashVideo> ("splash").sceneToLoad = "MainMenu");
		Engine.Register ("MainMenu", MainMenu);
		Engine.Register ("GamePlay", GamePlay);
	}

	static void MainMenu ()
	{
		// Each scene builds its own sound manager, since Load drops every object of the scene
		// before.
		var sound = Sound ();
		var menu = Add<mainMenuHandler> ("mainMenu");
		menu.soundManager = sound;
		Add<mmAnimHandler> ("mmAnim").mmHandler = menu;
		menu.mainMenu = Go ("menuPanel");
		// The four menu buttons start inactive under the active menu panel.
		menu.playButton = Add<Button> ("playButton", menu.mainMenu, false).gameObject;
		menu.aboutUsbutton = Go ("aboutUsButton", menu.mainMenu, false);
		menu.settingsButton = Go ("settingsButton", menu.mainMenu, false);
		menu.storeButton = Go ("storeButton", menu.mainMenu, false);
		menu.aboutUsDialogue = Go ("aboutUsDialogue", null, false);
		menu.settingsDialogue = Settings (null, sound).gameObject;
		menu.storeDialogue = Store (null, sound);

		var rateUs = Add<RateUsHandler> ("rateUs");
		rateUs.soundManager = sound;
		rateUs.RateUsDialogue = Dialogue ("rateUsDialogue", rateUs.gameObject);
		rateUs.rateNowButton = Go ("rateNowButton", rateUs.RateUsDialogue);
		rateUs.laterButton = Go ("laterButton", rateUs.RateUsDialogue);
		rateUs.neverButton = Go ("neverButton", rateUs.RateUsDialogue);

		// Level selection starts inactive; its levels and unlock objects are active children, so
		// they become live only when it is activated.
		var selection = Add<levelSelectionHandler> ("levelSelection", null, false);
		selection.soundManager = sound;
		selection.unlockAll = Go ("unlockAllLevels", selection.gameObject);
		selection.levels = Go ("levels", selection.gameObject);
		menu.levelSelection = selection.gameObject;
		menu.guns = Go ("guns", null, false);
		menu.gunSelection = Go ("gunSelection", null, false);
		menu.gunSelection2 = Go ("gunSelection2", null, false);
		var shop = Add<ShopManager> ("shopManager", null, false);
		menu.shopManager = shop.gameObject;
		// Fifteen level objects named level1 to level15 carry levelNo 0 to 14, each with a lock
		// image child, and all share the menu's screens, shop and sound.
		for (int i = 0; i < 15; i++) {
			var level = Add<startLevel> ("level" + (i + 1), selection.levels);
			Add<Image> ("lock", level.gameObject);
			level.levelNo = i;
			level.weaponSelection = menu.gunSelection;
			level.guns = menu.guns;
			level.controls = menu.gunSelection2;
			level.levelSelectionScreen = selection.gameObject;
			level.shopManagerHandler = shop.gameObject;
			level.soundManager = sound;
		}

		shop.soundManager = sound;
		shop.gunSelection = menu.gunSelection;
		shop.overlayCanvas = menu.gunSelection2;
		shop.levelSelection = selection.gameObject;
		// Of the four guns, only m1911 and its data object start active.
		shop.m1911 = Go ("m1911", menu.guns);
		shop.shotGun = Go ("shotGun", menu.guns, false);
		shop.mp5 = Go ("mp5", menu.guns, false);
		shop.ak47 = Go ("ak47", menu.guns, false);
		shop.m1911_Data = Go ("m1911_Data", menu.gunSelection);
		shop.shotGun_Data = Go ("shotGun_Data", menu.gunSelection, false);
		shop.mp5_Data = Go ("mp5_Data", menu.gunSelection, false);
		shop.ak47_Data = Go ("ak47_Data", menu.gunSelection, false);
		shop.Buy = Add<Button> ("buyButton", menu.gunSelection);
		shop.buyButton = shop.Buy.gameObject;
		shop.SelectButton = Go ("selectButton", menu.gunSelection);
		shop.NextButton = Go ("nextButton", menu.gunSelection);
		shop.PreviousButton = Go ("previousButton", menu.gunSelection);
		shop.Coins = Add<Text> ("coins", menu.gunSelection);
		shop.costObj = Go ("cost", menu.gunSelection);
		shop.Cost = Add<Text> ("costText", shop.costObj);
		shop.watchVideoButton = Go ("watchVideoButton", menu.gunSelection);
		shop.unlockAllButton = Go ("unlockAllGuns", menu.gunSelection);
		shop.BuyDialogue = Dialogue ("buyDialogue", menu.gunSelection2);
		shop.notEnoughCoinsDialogue = Dialogue ("notEnoughCoinsDialogue", menu.gunSelection2);
		shop.GunPurchasedDialogue = Dialogue ("gunPurchasedDialogue", menu.gunSelection2);
		// Four costs, as many as the gun objects set above.
		shop.gunCostCoins = new [] { 0, 500, 1000, 2000 };
		shop.loading = Loading ();
	}

	static void GamePlay ()
	{
		var sound = Sound ();
		var game = Add<GameHandler> ("GameHandler");
		var ui = Add<uiHandler> ("ui");
		// Sound, game and ui hold references to one another, set in both directions here.
		sound.gameHandlerScript = game;
		sound.uiHandlerScript = ui;
		game.soundHandler = sound;
		game.uiHandlerScript = ui;
		game.totalLevels = 15;
		// Fifteen criminal counts, as many as totalLevels.
		game.totalCriminals = new [] { 5, 6, 6, 7, 7, 8, 8, 9, 1, 4, 10, 11, 8, 9, 3 };
		game.gunHandler = Add<PlayerWeapons> ("weapons");
		game.train1 = Go ("train1", null, false);
		game.train2 = Go ("train2", null, false);
		game.trainLevel15 = Go ("trainLevel15", null, false);

		// The player's children 1 to 3 are its weapons, each holding its three visible parts.
		var player = game.playerObject = Go ("Player");
		player.tag = "Player";
		game.inputControlsHandler = player.AddComponent<InputControl> ();
		player.AddComponent<Rigidbody> ();
		player.AddComponent<BoxCollider> ();
		game.fpsCamera = Go ("fpsCamera", player);
		game.fpsCamera.AddComponent<Camera> ();
		// The crosshair changer and the FPSPlayer share the camera object, and the changer is
		// handed that FPSPlayer.
		game.fpsCamera.AddComponent<ChangeCrossHair> ().fpsPlayer = game.fpsCamera.AddComponent<FPSPlayer> ();
		for (int i = 1; i <= 3; i++) {
			// fpsCamera was added first as child 0, so weapon1 to weapon3 land at children 1 to 3,
			// each holding one partsN child with three part objects.
			var parts = Go ("parts" + i, Go ("weapon" + i, player));
			for (int j = 1; j <= 3; j++)
				Go ("weapon" + i + "part" + j, parts);
		}

		// Each level's child 0 is its start point and child 7 its door spawn; its events follow.
		game.levelObject = Go ("levels");
		var levels = new GameObject [15];
		for (int i = 0; i < 15; i++) {
			levels [i] = Go ("level" + (i + 1), game.levelObject);
			// Level i's start sits at x = i, so level1 starts at (0, 0, -2) and level15 at (14, 0,
			// -2); its door spawn shares that x at z 8.
			Go ("start", levels [i]).transform.localPosition = new Vector3 (i, 0, -2);
			// Six spots fill children 1 to 6, which puts doorSpawn at child 7; the event objects
			// added further down follow from child 8.
			for (int j = 1; j < 7; j++)
				Go ("spot" + j, levels [i]);
			Go ("doorSpawn", levels [i]).transform.localPosition = new Vector3 (i, 0, 8);
		}

		ui.gameHandlerScript = game;
		ui.soundHandler = sound;
		// Eleven control objects; only control0 carries the joystick.
		ui.controls = new GameObject [11];
		for (int i = 0; i < 11; i++)
			ui.controls [i] = Go ("control" + i, ui.gameObject);
		ui.controls [0].AddComponent<CnControls.SimpleJoystick> ();
		ui.criminalCount = Add<Text> ("criminalCount", ui.gameObject);
		ui.timerImage = Go ("timerImage", ui.gameObject, false);
		game.timeText = Add<Text> ("timeText", ui.timerImage);
		ui.ObjectiveDialogue = Go ("objectiveDialogue", ui.gameObject, false);
		ui.objText = Add<Text> ("objText", ui.ObjectiveDialogue);
		var typing = ui.objText.gameObject.AddComponent<LetterTyping> ();
		typing.MyText = ui.objText;
		typing.uihandlerScript = ui;
		typing.soundHandler = sound;
		ui.okButton2 = Go ("okButton", ui.ObjectiveDialogue, false);
		ui.PauseDialogue = Go ("pauseDialogue", ui.gameObject, false);
		ui.afterResumeSheet = Go ("afterResume", ui.gameObject, false);
		ui.afterpausetext = new GameObject [3];
		for (int i = 0; i < 3; i++) {
			// The counts 3, 2 and 1 fill afterpausetext in that order, each with its Text turned
			// off.
			var count = Add<Text> ("count" + (3 - i), ui.afterResumeSheet);
			count.text = (3 - i).ToString ();
			count.enabled = false;
			ui.afterpausetext [i] = count.gameObject;
		}
		var settings = Settings (ui.gameObject, sound);
		ui.SettingsDialog = settings.gameObject;
		ui.musicSlider = settings.musicSlider;
		ui.soundSlider = settings.soundSlider;
		ui.storeDialogue = Store (ui.gameObject, sound);
		ui.levelFailDialogue = Go ("levelFailDialogue", ui.gameObject, false);
		ui.levelFailText = Add<Text> ("levelFailText", ui.levelFailDialogue);
		ui.levelCompleteDialogue = Go ("levelCompleteDialogue", ui.gameObject, false);
		ui.coinsTextLevelComplete = Add<Text> ("coinsText", ui.levelCompleteDialogue);
		ui.loading = Loading (ui.gameObject);

		Add<levelCompleteCaller> ("levelEnd").gameHandlerScript = game;
		Add<FPSDisplay> ("fps").gameObject.AddComponent<Text> ();
		Add<rotation> ("spinner").speed = 90;
		var activator = Add<ActivateOnDestroy> ("activator");
		activator.ObjectToActivate = Go ("reward", null, false);
		activator.ObjectToBeDestroyed = Go ("crate");
		var criminal = Add<BoxCollider> ("Criminal");
		// Criminal sits on layer 13 at (0, 0, 5): Physics.RaycastAll from the origin along the
		// forward of zero angles, (0, 0, 1), with a reach of 5 or more hits it at distance 5.
		// Colliders left at the origin, such as the player's, lie on that ray at distance 0.
		criminal.gameObject.layer = 13;
		criminal.transform.localPosition = new Vector3 (0, 0, 5);
		var enemy = Add<AI> ("enemy");
		enemy.gameObject.AddComponent<CharacterDamage> ();
		Add<AlertPlayer> ("enemyAlert", enemy.gameObject);
		var body = Add<AI> ("enemy2");
		body.gameObject.AddComponent<CharacterDamage> ();
		// enemy2, unlike enemy, also gets a collider, so only it can be hit by RaycastAll.
		body.gameObject.AddComponent<BoxCollider> ();

		var rooms = Add<roomHandler> ("roomTrigger");
		// room1 to room4 all start inactive, with Room1 set true.
		rooms.Room1 = true;
		rooms.room1 = Go ("room1", null, false);
		rooms.room2 = Go ("room2", null, false);
		rooms.room3 = Go ("room3", null, false);
		rooms.room4 = Go ("room4", null, false);
		Add<otherRoomHandler> ("room2Trigger").room2 = rooms.room2;
		Add<hostageHandler> ("hostageTrigger").hostages = Go ("hostages", null, false);

		// The intro cutscene: the door explodes, then the second and third scenes follow.
		var intro = Add<doorExplodeParticles> ("introScene1");
		intro.cutSceneParent = intro.gameObject;
		intro.soundHandler = sound;
		intro.doorExplode = Go ("doorExplode", intro.gameObject, false);
		intro.bank = Go ("bank");
		intro.fakeWall = Go ("fakeWall");
		intro.secondSceneAnim = Go ("introScene2", null, false);
		// characters and smoke sit under introScene2, which starts inactive, so they are not live
		// until it is activated; introScene3 is a root of its own.
		var characters = Add<characterAnim> ("characters", intro.secondSceneAnim);
		characters.dummy = Go ("dummy", intro.secondSceneAnim);
		characters.scene3 = Go ("introScene3", null, false);
		var smoke = Add<smokeHandler> ("smoke", intro.secondSceneAnim);
		smoke.smoke1 = Go ("smoke1", smoke.gameObject, false);
		smoke.smoke2 = Go ("smoke2", smoke.gameObject, false);
		var end = Add<endAnimation> ("endCriminal", characters.scene3);
		end.gameObject.AddComponent<Animation> ();
		end.gameObject.AddComponent<SWS.splineMove> ();
		end.criminal = Go ("introCriminal", null, false);
		end.levelLoadFadeObj = Add<LevelLoadFade> ("levelLoadFade").gameObject;
		end.player = player;
		end.uiHandlerScript = ui;

		// Level 9: a hostage with a time limit.
		var hostageLevel = Add<HostageLevel> ("hostageLevel", levels [8]);
		// levels [8] is level9, since the array counts from zero.
		hostageLevel.gameHandler = game;
		hostageLevel.uiHandlerScript = ui;
		hostageLevel.hostage = Add<Animator> ("hostage", levels [8]).gameObject;
		hostageLevel.criminal = Add<AI> ("hostageCriminal", levels [8]).gameObject;
		hostageLevel.criminal.AddComponent<Animation> ();

		// Level 10: the locker and the neck grab.
		var locker = Add<LockerHandler> ("locker", levels [9]);
		locker.gameHandlerScript = game;
		locker.soundHandler = sound;
		locker.lockerImage = Go ("lockerImage", levels [9], false);
		locker.criminal = Go ("guard", levels [9]);
		locker.hostage = Go ("banker", levels [9]);
		// The locker cut scene starts inactive, with an Animation on itself and on its safe child.
		var safe = Add<openLockerDoor> ("lockerCutScene", levels [9], false);
		safe.gameObject.AddComponent<Animation> ();
		safe.safe = Add<Animation> ("safe", safe.gameObject).gameObject;
		safe.keys = Go ("keys", safe.gameObject);
		locker.cutScene = safe.gameObject;
		var neck = Add<neckGrabHandler> ("neckGrabTrigger", levels [9]);
		neck.gameHandlerScript = game;
		neck.soundHandler = sound;
		neck.neckImage = Go ("neckImage", levels [9], false);
		// Both handlers point at the same guard object.
		neck.criminal = locker.criminal;
		neck.cutScene = Go ("neckGrabCutScene", levels [9], false);

		// Level 12: the alarm.
		var alarm = Add<alarmHandler> ("alarmTrigger", levels [11]);
		alarm.gameObject.AddComponent<BoxCollider> ();
		alarm.uiHandlerScript = ui;
		alarm.gameHandlerScript = game;
		alarm.soundHandler = sound;
		alarm.AlarmImage = Go ("alarmImage", levels [11], false);
		var alarmScene = Add<alarmAnimationHandler> ("alarmCutScene", levels [11], false);
		alarm.cutScene = alarmScene.gameObject;
		alarmScene.gameHandlerScript = game;
		alarmScene.alarmDoor = Add<Animation> ("alarmDoor", levels [11]).gameObject;
		// The first camera and alarm box start active, the second ones inactive.
		alarmScene.cam1 = Go ("cam1", levels [11]);
		alarmScene.cam2 = Go ("cam2", levels [11], false);
		alarmScene.alarmBox1 = Go ("alarmBox1", levels [11]);
		alarmScene.alarmBox2 = Go ("alarmBox2", levels [11], false);

		// Level 15: the door kicked open onto hostages and their criminal.
		var door = Add<doorOpen> ("doorTrigger", levels [14]);
		door.gameObject.AddComponent<BoxCollider> ();
		door.uiHandlerScript = ui;
		door.gameHandlerScript = game;
		door.soundHandler = sound;
		door.player = player;
		door.neckImage = Go ("kickImage", levels [14], false);
		door.door = Add<Animation> ("door", levels [14]).gameObject;
		door.criminal = Go ("doorCriminal", levels [14], false);
		door.hostages = Go ("doorHostages", levels [14], false);
		var kick = Add<kickDoor> ("kickCutScene", levels [14], false);
		// The kick cut scene and the door trigger hold the same door object.
		kick.dooor = door.door;
		door.cutScene = kick.gameObject;
		var ender = kick.gameObject.AddComponent<animEnder> ();
		ender.cutScene = kick.gameObject;
		ender.uiHandlerScript = ui;
		ender.gameHandlerScript = game;
		ender.soundHandler = sound;
		// Both player fields hold the one Player object.
		ender.player = ender.player2 = player;
	}
}
