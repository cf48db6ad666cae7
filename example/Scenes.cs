// The scenes of the game as Unity's editor would hold them: what each scene's objects are and how
// their fields are set. Art and sounds are blank placeholders.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Both bounds are inclusive, so Start registers "Level5" through "Level44", 40 level scenes in
	/// all, each built by BuildLevel.
	/// </summary>
	public const int FirstLevel = 5, LastLevel = 44;
	// The current level's objects, for the host's commands
	public static GoalObject ball;
	/// <summary>
	/// Indexed 0 to 2 as Star0 to Star2. Each entry is the child trigger collider, not the parent
	/// object that GoalManager's stars array holds.
	/// </summary>
	public static Collider[] starTriggers;
	public static Collider goalTrigger;
	public static Collider trampolineTop;
	public static GameObject[] helpMarkers;

	/// <summary>
	/// Registers every scene and loads "MainMenu", as the player does at its start
	/// </summary>
	public static void Start(string dataPath)
	{
		Engine.Reset(dataPath);
		Engine.RegisterScene("MainMenu", BuildMenu);
		// "splashScreen" reuses the menu builder, so loading either name gives the same objects.
		Engine.RegisterScene("splashScreen", BuildMenu);
		for(int i = FirstLevel; i <= LastLevel; i++)
		{
			Engine.RegisterScene("Level" + i, BuildLevel);
		}
		Engine.LoadScene("MainMenu");
	}

	static void BuildMenu()
	{
		GameObject root = new GameObject("GUIs");
		// GUIManager, GoalManager, OnlineServices and the host all find GUIs through this tag with
		// FindWithTag, then call GetComponent on the result.
		root.tag = "GUIs";
		GUIs gui = root.AddComponent<GUIs>();
		root.AddComponent<AudioSource>();
		root.AddComponent<UI>();
		gui.spritesAtlas = Child(root, "spritesAtlas").AddComponent<UIToolkit>();
		// Seven, the same count as the translations in each of LanguageManager's text arrays.
		gui.txtAtlases = new UIToolkit[7];
		for(int i = 0; i < gui.txtAtlases.Length; i++)
		{
			gui.txtAtlases[i] = Child(root, "txtAtlas" + i).AddComponent<UIToolkit>();
		}
		gui.mainMenuBackground = Background(root, "mainMenuBackground");
		gui.loadingBackground = Background(root, "loadingBackground");
		gui.levelSelectBackground = Background(root, "levelSelectBackground");
		gui.levelSelectBackground1 = Background(root, "levelSelectBackground1");
		// The same four background objects, in this order.
		gui.backgroundsObjects = new GameObject[] { gui.mainMenuBackground.gameObject, gui.loadingBackground.gameObject,
			gui.levelSelectBackground.gameObject, gui.levelSelectBackground1.gameObject };
		gui.roomsSelectBackgrounds = Blanks(4);
		gui.gameLogoObject = Background(root, "gameLogo");
		gui.gameLogo = Blanks(7);
		gui.famfare = new AudioClip { name = "famfare" };
		gui.musicSound = new AudioClip { name = "music" };
		gui.completeStar = new AudioClip { name = "completeStar" };
		gui.buttons = new AudioClip { name = "buttons" };
		GameObject camera = Child(root, "UICamera");
		// The MainCamera tag is how Unity's Camera.main finds a camera.
		camera.tag = "MainCamera";
		gui.UICamera = camera.AddComponent<Camera>();
		gui.useInAppPurchase = true;
		gui.useLangs = true;
		gui.useCloudData = true;
		// LanguageManager, SoundsFXManager and OnlineServices call DontDestroyOnLoad in Awake, so
		// they outlive a scene change. These checks stop a second menu load from adding another of
		// each.
		if(!Object.FindObjectOfType<LanguageManager>())
		{
			new GameObject("LanguageManager").AddComponent<LanguageManager>();
		}
		if(!Object.FindObjectOfType<SoundsFXManager>())
		{
			GameObject sounds = new GameObject("SoundsFXManager");
			sounds.AddComponent<SoundsFXManager>();
			// SoundsFXManager.AudioPlay takes the AudioSource from its own object, so it must be
			// added here.
			sounds.AddComponent<AudioSource>();
		}
		if(!Object.FindObjectOfType<OnlineServices>())
		{
			new GameObject("OnlineServices").AddComponent<OnlineServices>();
		}
	}

	static void BuildLevel()
	{
		// GUIManager's Start looks up the GUIs-tagged object, so a level expects one to exist when
		// it starts.
		GUIManager guiManager = new GameObject("GUIManager").AddComponent<GUIManager>();
		// This static field is replaced on each level build, so it always refers to the current
		// level's markers. They start inactive until GUIManager.ShowHelpMarkers turns them on.
		helpMarkers = new GameObject[] { new GameObject("HelpMarker0"), new GameObject("HelpMarker1") };
		foreach(GameObject marker in helpMarkers)
		{
			marker.SetActive(false);
		}
		guiManager.helpMarkers = helpMarkers;
		GoalManager goals = new GameObject("GoalManager").AddComponent<GoalManager>();
		// goals.goal is the parent "Goal" object, while goalTrigger is its child collider, which
		// the host hands to the ball.
		goals.goal = Trigger("Goal", out goalTrigger);
		starTriggers = new Collider[3];
		goals.stars = new GameObject[3];
		for(int i = 0; i < goals.stars.Length; i++)
		{
			goals.stars[i] = Trigger("Star" + i, out starTriggers[i]);
		}
		GameObject ballObject = new GameObject("Ball");
		ballObject.AddComponent<Rigidbody>();
		ballObject.AddComponent<Collider>();
		ball = ballObject.AddComponent<GoalObject>();
		ball.springBounciness = 10f;
		ball.useVelocityForBounciness = true;
		// A bare collider with no parent. The host's bounce command wraps it in a Collision.
		trampolineTop = new GameObject("TrampolineTop").AddComponent<Collider>();
	}

	/// <summary>
	/// A parent with a child trigger tagged "GameObject", as the goal and the stars are made
	/// </summary>
	static GameObject Trigger(string name, out Collider trigger)
	{
		GameObject parent = new GameObject(name);
		GameObject child = Child(parent, name + "Trigger");
		child.tag = "GameObject";
		// Only the child has the tag and the collider. The returned parent is what GoalManager
		// compares a reached object against.
		trigger = child.AddComponent<Collider>();
		return parent;
	}
	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// Setting the parent's transform nests the child in the hierarchy. Deactivating the parent
		// makes the child inactive in the hierarchy, which UIToolkit.Shown checks for atlases.
		child.transform.parent = parent.transform;
		return child;
	}
	static SpriteRenderer Background(GameObject parent, string name)
	{
		SpriteRenderer renderer = Child(parent, name).AddComponent<SpriteRenderer>();
		// Each background gets its own new blank sprite.
		renderer.sprite = Blanks(1)[0];
		return renderer;
	}
	static Sprite[] Blanks(int count)
	{
		Sprite[] sprites = new Sprite[count];
		for(int i = 0; i < count; i++)
		{
			// Each blank covers a whole new 1024 by 768 texture, with its pivot at the centre
			// (0.5, 0.5).
			sprites[i] = Sprite.Create(new Texture2D(1024, 768), new Rect(0f, 0f, 1024f, 768f), new Vector2(0.5f, 0.5f));
		}
		return sprites;
	}
}
