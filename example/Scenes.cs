/*
 * Builds the objects of each scene so the game scripts can find them by name, tag and component.
 * Register gives the Host one builder per scene, in the order that sets their indexes, and every
 * level shares the single Level builder. Make places and scales a bare object, optionally under a
 * parent; Picture, Button, Gui and Label each add one component on top of it. Level puts the car,
 * pickups, crates, hazards and props together through Car, Wheel, Pickup, Crates and Piece, which
 * give each effect script its prefabs and clips.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part of the game's scenes: each builder makes the objects, names, tags and components
/// that the scripts find. Clips, sprites and prefabs are blank placeholders with a name.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// 0 Scene_Loading, 1 Scene_Menu, 2 Scene_Buy, 3 Scene_Unlock, then Level_001 to Level_031.
	/// </summary>
	public static void Register()
	{
		Host.AddScene("Scene_Loading", Loading);
		Host.AddScene("Scene_Menu", Menu);
		Host.AddScene("Scene_Buy", Buy);
		Host.AddScene("Scene_Unlock", Unlock);
		// Every level gets the same Level builder, so all levels have the same content here. The
		// number is zero-padded to three digits, so 7 gives Level_007.
		for (int i = 1; i <= GlobalScript.iMaxGameLevels; i++)
			Host.AddScene("Level_" + i.ToString("000"), Level);
	}

	static GameObject Make(string name, float x = 0, float y = 0, float width = 1, float height = 1, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		// The parent is set before the position, so x and y are world coordinates even for a
		// child. A level's padlock, for example, is placed at its button's x plus 0.6.
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.position = new Vector3(x, y, 0);
		o.transform.localScale = new Vector3(width, height, 1);
		return o;
	}

	static GameObject Picture(string name, float x = 0, float y = 0, float width = 1, float height = 1, GameObject parent = null)
	{
		GameObject o = Make(name, x, y, width, height, parent);
		o.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		return o;
	}

	/// <summary>
	/// A world-space button that the menu's ray hits.
	/// </summary>
	static GameObject Button(string name, float x, float y, float width, float height)
	{
		GameObject o = Picture(name, x, y, width, height);
		o.AddComponent<Collider>();
		return o;
	}

	/// <summary>
	/// A GUITexture centred at x,y in viewport units.
	/// </summary>
	static GameObject Gui(string name, float x, float y, float width, float height, GameObject parent = null)
	{
		GameObject o = Make(name, x, y, width, height, parent);
		o.AddComponent<GUITexture>();
		return o;
	}

	static GUIText Label(string name, float x, float y, string text = "", GameObject parent = null)
	{
		GUIText label = Make(name, x, y, 1, 1, parent).AddComponent<GUIText>();
		label.text = text;
		return label;
	}

	static AudioClip[] Clips(params string[] names) { return Array.ConvertAll(names, n => new AudioClip(n)); }

	/// <summary>
	/// Everything else stands on z = 0, so the camera at z = -10 is in front of it.
	/// </summary>
	static void Camera() { Make("Main Camera").AddComponent<UnityEngine.Camera>().transform.position = new Vector3(0, 0, -10); }

	static void Music(float volume)
	{
		AudioSource music = Make("Music").AddComponent<AudioSource>();
		music.volume = volume;
		// Music starts while the scene is being built, at the volume given; the menu and the
		// garage both use 0.35.
		music.Play();
	}

	static void Loading()
	{
		Picture("LoadingGrass");
		Picture("LoadingGrassEU");
		Picture("xForward", 6.5f, -3.5f, 2, 1.2f);
		Gui("xForwardBig", 0.85f, 0.18f, 0.2f, 0.25f);
		Make("LoadingScript").AddComponent<LoadingScript>();
		Make("GlobalScript").AddComponent<GlobalScript>();
		Camera();
	}

	static void Menu()
	{
		Camera();
		Music(0.35f);
		Make("GlobalScript").AddComponent<GlobalScript>();
		GameObject menu = Make("MenuScripts");
		menu.AddComponent<NaturalOrientation>();
		menu.AddComponent<AdmobPluginScript>();
		menu.AddComponent<ChartboostPluginScript>();
		MainMenuTouchAndMoveScript touch = menu.AddComponent<MainMenuTouchAndMoveScript>();
		touch.clickSounds = Clips("click");
		touch.failbuzzSounds = Clips("fail buzz");

		// Levels five units apart from x = -6, as if scrolled to 0
		for (int i = 1; i <= GlobalScript.iMaxGameLevels; i++)
		{
			string name = "Level_" + i.ToString("000");
			// Levels sit five units apart. x = -6 + 5 × (i − 1) puts Level_001 at -6, Level_002 at
			// -1 and Level_003 at 4, each button 2 by 2 at y = 1.
			GameObject level = Button(name, -6 + 5 * (i - 1), 1, 2, 2);
			// The four sprites come in a fixed order: normal, pressed, locked and checkmark.
			level.AddComponent<SetSprite>().Sprites = new[] { new Sprite(name), new Sprite(name + " pressed"), new Sprite(name + " locked"), new Sprite(name + " checkmark") };
			// Level_001 gets no padlock. For Level_002 the padlock is a child of the button at -1
			// + 0.6 = -0.4.
			if (i > 1)
				Picture(name + "_padlock", level.transform.position.x + 0.6f, 0.4f, 0.15f, 0.12f, level);
			if (i == GlobalScript.iMaxGameLevels)
				Picture(name + "_new", level.transform.position.x - 0.6f, 1.8f, 0.5f, 0.3f, level).AddComponent<SetNew>();
		}

		// Each button has a shadow picture with the same place and size. Only the button has a
		// Collider, so the ray can hit only the button.
		Button("BuyButton", -5, -3.3f, 3, 1.2f);
		Picture("BuyButton_shadow_red", -5, -3.3f, 3, 1.2f);
		Button("UnlockButton", 0, -3.3f, 3, 1.2f);
		Picture("UnlockButton_shadow_red", 0, -3.3f, 3, 1.2f);
		Button("ExitButton", 5, -3.3f, 3, 1.2f);
		Picture("ExitButton_shadow_red", 5, -3.3f, 3, 1.2f);
		Picture("xLoading_grass");
		Picture("xLoading_background");
		Picture("NewVersion", 6, 3.8f, 3, 1);
		Gui("AdMobPlugin_AdPlace", 0.5f, 0.05f, 0.4f, 0.1f);
		Gui("ButtonSoundON", 0.93f, 0.9f, 0.08f, 0.14f);
		Gui("ButtonSoundOFF", 0.93f, 0.9f, 0.08f, 0.14f);
		Label("MusicText", 0.93f, 0.8f, "Music");
		Label("UpgradeVehiclesText", 0.2f, 0.2f, "Upgrade vehicles");
		Label("MainScore", 0.5f, 0.9f).gameObject.AddComponent<MainScore>();
		Label("MainScoreShadow", 0.5f, 0.9f).gameObject.AddComponent<MainScoreShadow>();
	}

	static void Buy()
	{
		Camera();
		Music(0.35f);
		BuyGUITouch garage = Make("BuyGUITouch").AddComponent<BuyGUITouch>();
		garage.iSelectedSound = new AudioClip("selected");
		garage.iNotSelectedSound = new AudioClip("refused");
		// SelectSign starts over the engine button, at the same x and y.
		Gui("SelectSign", 0.2f, 0.45f, 0.1f, 0.15f);
		foreach (string part in new[] { "Engine", "Suspension", "Tires" })
		{
			// Engine, Suspension and Tires sit at x 0.2, 0.5 and 0.8. Each part's button, shadow
			// and level text share that x, with the text at 0.25 below the button at 0.45.
			float x = part == "Engine" ? 0.2f : part == "Suspension" ? 0.5f : 0.8f;
			Gui("Buy" + part + "Button", x, 0.45f, 0.2f, 0.3f);
			Gui("Buy" + part + "Button_shadow", x, 0.45f, 0.2f, 0.3f);
			Label(part + "LevelText", x, 0.25f);
		}
		Gui("BackButton", 0.07f, 0.9f, 0.1f, 0.15f);
		Gui("BackButton_shadow", 0.07f, 0.9f, 0.1f, 0.15f);
		Gui("AdMobPlugin_AdPlace", 0.5f, 0.05f, 0.4f, 0.1f);
		// Unlike the menu's MainScore, this one is a plain GUIText without the MainScore script.
		Label("MainScore", 0.5f, 0.9f);
		Label("VehicleDurability", 0.5f, 0.12f);
		Label("GoldLabel", 0.85f, 0.9f).gameObject.AddComponent<CurrentPosition>();
	}

	static void Unlock()
	{
		Picture("LoadingGrass");
		Picture("LoadingGrassUnlock");
		Picture("xForward", 0, -1, 3, 3);
		Picture("xForwardButton_shadow_red", 0, -1, 3, 3);
		Gui("xForwardBig", 0.5f, 0.4f, 0.3f, 0.3f);
		Gui("xExitSign", 0.06f, 0.9f, 0.1f, 0.15f);
		Make("UnlockScript").AddComponent<UnlockScript>();
	}

	/// <summary>
	/// Public so that a test can build a level and then change its objects before the scene runs.
	/// </summary>
	public static void Level()
	{
		Camera();
		// The ground is scaled 600 wide around x = 250, so at unit size it reaches from -50 to
		// 550, past the finish at 490.
		Make("Ground", 250, -2, 600, 1).AddComponent<Collider2D>();

		// Only the forward and back controls and the score labels go under GUI; the other overlays
		// are top-level objects.
		GameObject gui = Make("GUI");
		Gui("xForward", 0.88f, 0.15f, 0.2f, 0.25f, gui);
		Gui("xBack", 0.12f, 0.15f, 0.2f, 0.25f, gui);
		Gui("xExitSign", 0.05f, 0.92f, 0.08f, 0.12f);
		Gui("xGameOver", 0.5f, 0.5f, 0.5f, 0.4f);
		Gui("xCongratulationsGUI", 0.5f, 0.5f, 0.5f, 0.4f);
		Gui("xNextVehicle", 0.5f, 0.25f, 0.2f, 0.1f);
		Gui("xStartGame", 0.5f, 0.75f, 0.2f, 0.1f);
		Gui("xCurrentPosition1", 0.778f, 0.85f, 0.02f, 0.04f);
		Gui("xCurrentPositionBase1", 0.873f, 0.85f, 0.2f, 0.02f);
		// Base 2 is 0.67 wide around 0.5, so its left end is 0.5 − 0.335 = 0.165, which is where
		// marker 2 starts.
		Gui("xCurrentPosition2", 0.165f, 0.96f, 0.02f, 0.04f);
		Gui("xCurrentPositionBase2", 0.5f, 0.96f, 0.67f, 0.02f);
		Gui("AdMobPlugin_AdPlace", 0.5f, 0.05f, 0.4f, 0.1f);
		Picture("xLoadingGrass");
		Picture("xExitingGrass");
		Picture("xWindowBackground");
		Label("Score", 0.92f, 0.85f, "", gui).gameObject.AddComponent<Score>();
		Label("ScoreShadow", 0.92f, 0.85f, "", gui).gameObject.AddComponent<ScoreShadow>();

		GameObject car = Car();
		Make("Vehicles").AddComponent<Vehicles2D>().Vehicles = new[] { car };

		foreach (string particles in new[] { "dustParticle", "dustParticleB", "scrapParticle", "scrapParticleB", "explosionParticle" })
		{
			GameObject o = Make(particles);
			o.AddComponent<ParticleSystem>();
			o.AddComponent<Renderer>();
			o.AddComponent<SetParticleSortingLayer>().sortingLayerName = "Effects";
		}

		// Two gold pickups worth 10 points each stand at x 10 and 20, and the finish stands at x
		// 490 with -1 points.
		Pickup("Gold1", 10, 10);
		Pickup("Gold2", 20, 10);
		Pickup("Finish", 490, -1);

		GameObject arrow = Picture("Arrow", 30, 1);
		arrow.AddComponent<Collider2D>();
		ArrowEffect arrowEffect = arrow.AddComponent<ArrowEffect>();
		arrowEffect.CollisonEffect = Host.Prefab("ArrowBlast");
		arrowEffect.collisionClips = Clips("arrow hit");

		Crates();

		GameObject elevator = Picture("Elevator", 60, 2, 4, 0.5f);
		elevator.AddComponent<Rigidbody2D>();
		elevator.AddComponent<Collider2D>();
		elevator.AddComponent<Elevator>();
		// The rope is drawn from the fixed anchor at (60, 6) to the elevator at y = 2, 4 units
		// below it.
		GameObject anchor = Make("RopeAnchor", 60, 6);
		GameObject rope = Make("Rope");
		rope.AddComponent<LineRenderer>();
		DrawLine line = rope.AddComponent<DrawLine>();
		line.origin = anchor.transform;
		line.destination = elevator.transform;

		GameObject rock = Picture("Rock", 70, 3);
		rock.AddComponent<Rigidbody2D>().gravityScale = 1;
		rock.AddComponent<Collider2D>();
		rock.AddComponent<ObjectSleepAtStart>();

		GameObject zone = Make("CameraZone", 80, 0, 10, 10);
		zone.AddComponent<Collider2D>();
		zone.AddComponent<CameraMover>();

		Picture("FarTree", 100, 5).AddComponent<Distance>();
		Picture("Marker", 0, 3).AddComponent<Disabler>();
		Picture("Hills").AddComponent<SetSortingLayer>().sortingLayerName = "Background";
		SetSortingLayerAndOrder bushes = Picture("Bushes").AddComponent<SetSortingLayerAndOrder>();
		bushes.sortingLayerName = "Foreground";
		bushes.sortingOrder = 2;

		GameObject music = Make("LevelMusic");
		music.AddComponent<AudioSource>().Play();
		music.AddComponent<SoundOFF>();
		GameObject ambient = Make("AmbientSound");
		ambient.AddComponent<AudioSource>().Play();
		ambient.AddComponent<AmbientSound>();
		Make("StartEngineSound").AddComponent<StartEngineSound>().soundClips = Clips("engine start");
		Label("FPS", 0.05f, 0.05f).gameObject.AddComponent<ShowFPS>();
		Make("GoogleAnalytics").AddComponent<GoogleAnalyticsV4>();
	}

	/// <summary>
	/// The car (tag Vehicle) with two back wheels and a front wheel, each under its pivot.
	/// </summary>
	static GameObject Car()
	{
		GameObject car = Make("Car");
		// The car is tagged Vehicle and given mass 2. Its sprites are the normal car first and the
		// crashed car second.
		car.tag = "Vehicle";
		car.AddComponent<SpriteRenderer>();
		car.AddComponent<AudioSource>().Play();
		car.AddComponent<Rigidbody2D>().mass = 2;
		car.AddComponent<Collider2D>();
		CarController2D controller = car.AddComponent<CarController2D>();
		controller.iSprites = new[] { new Sprite("car"), new Sprite("car crashed") };
		controller.DriveType = CarController2D.DriveTyp.BackWheelDrive;
		controller.AngularControlSettings = new AngularControlData();
		// From front to back, the wheels sit at x 1.2, then -0.4 and -1.2 for the two back wheels,
		// all at y = -0.6. Their pivots are top-level objects, not children of the car, while the
		// two lights are children of it.
		controller.FrontWheelAObj = Wheel("FrontWheel", 1.2f);
		controller.BackWheelAObj = Wheel("BackWheel", -1.2f);
		controller.BackWheelBObj = Wheel("BackWheelB", -0.4f);
		CollisionEffect crash = car.AddComponent<CollisionEffect>();
		crash.CollisonEffect = Host.Prefab("Debris");
		crash.explosionFX = Host.Prefab("Explosion");
		crash.collisionClips = Clips("crash");
		car.AddComponent<DustEffect>();
		car.AddComponent<DustEffectB>();
		car.AddComponent<ScrapEffect>();
		car.AddComponent<ScrapEffectB>();
		Picture("FrontLight", 1.8f, 0.2f, 0.3f, 0.3f, car);
		Picture("BackLight", -1.8f, 0.2f, 0.3f, 0.3f, car);
		return car;
	}

	static Transform Wheel(string name, float x)
	{
		GameObject pivot = Make(name + "Pivot", x, -0.6f);
		pivot.AddComponent<Rigidbody2D>().mass = 0.25f;
		pivot.AddComponent<SliderJoint2D>();
		pivot.AddComponent<SpringJoint2D>();
		GameObject wheel = Picture(name, x, -0.6f, 1, 1, pivot);
		wheel.tag = "Wheel";
		wheel.AddComponent<Rigidbody2D>().mass = 0.5f;
		wheel.AddComponent<CircleCollider2D>().radius = 0.4f;
		wheel.AddComponent<HingeJoint2D>();
		wheel.AddComponent<Wheel2D>();
		// The returned transform is the wheel's, not the pivot's, so the controller's wheel fields
		// point at the tagged wheel body under each pivot.
		return wheel.transform;
	}

	static void Pickup(string name, float x, int points)
	{
		GameObject pickup = Picture(name, x, 0);
		pickup.AddComponent<Collider2D>();
		PointEffect point = pickup.AddComponent<PointEffect>();
		point.iPoint = points;
		point.CollisonEffect = Host.Prefab("Sparkle");
		// Only a positive score gets the gold clip. Zero or less, such as the finish's -1, gets
		// the finish clip.
		point.collisionClips = Clips(points > 0 ? "gold" : "finish");
	}

	/// <summary>
	/// A crate that swaps in its prebuilt pieces, and an old crate that spawns pieces from prefabs.
	/// </summary>
	static void Crates()
	{
		GameObject crate = Picture("Crate", 40, 0);
		crate.AddComponent<Collider2D>();
		Fragments fragments = crate.AddComponent<Fragments>();
		// CratePieces is built apart from the crate, at the same x, rather than as its child.
		fragments.FragmentsMain = Make("CratePieces", 40, 0);
		fragments.SubFragments = new GameObject[3];
		for (int i = 0; i < 3; i++)
			fragments.SubFragments[i] = Piece(Picture("CratePiece" + (i + 1), 40 + i * 0.5f - 0.5f, 0, 0.5f, 0.5f, fragments.FragmentsMain));

		GameObject oldCrate = Picture("OldCrate", 50, 0);
		oldCrate.AddComponent<Collider2D>();
		// Here Piece is given the prefab placeholders themselves rather than objects placed in the
		// scene.
		oldCrate.AddComponent<Fragments_old>().iFragments = new[] { Piece(Host.Prefab("OldCratePlank")), Piece(Host.Prefab("OldCrateBoard")) };
	}

	static GameObject Piece(GameObject piece)
	{
		// A SpriteRenderer is added only when the piece has no Renderer, so pieces made by Picture
		// keep the one they already have.
		if (piece.GetComponent<Renderer>() == null)
			piece.AddComponent<SpriteRenderer>();
		piece.AddComponent<Rigidbody2D>();
		piece.AddComponent<Collider2D>();
		FragmentDestroyer destroyer = piece.AddComponent<FragmentDestroyer>();
		destroyer.audioClips = Clips("wood");
		destroyer.destroyEffect = Host.Prefab("WoodDust");
		return piece;
	}
}
