using System;
using UnityEngine;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Class for in-game GUI
/// </summary>
public class GUIs : MonoBehaviour
{
	/// <summary>
	/// Values of the gui field. Escape handling in PetlaGUIs and several completion callbacks test
	/// it, so each coroutine that opens a screen sets it; for example LevelSelect sets levelSelect
	/// and LoadLevel sets loading.
	/// </summary>
	public enum guiState
	{
		mainMenu,//0
		levelSelect,//1
		inGame,//2
		pause,//3
		levelSuccess,//4
		exitConfirm,//5
		loading,//6
		giveFive//7
	}
	/// <summary>
	/// Index into rateMeLink: the numeric value of the store field (googlePlay 0, appStore 1) picks
	/// the link that GiveFiveWindowShow opens, so the order of the links must match this enum.
	/// </summary>
	public enum rateStore
	{
		googlePlay,//0
		appStore//1
	}

	/// <summary>
	/// Tagged GUIs object looked up in Awake; it is kept across scene loads together with this
	/// object and is destroyed with it on a language switch.
	/// </summary>
	private GameObject guisObj;
	/// <summary>
	/// Font asset names indexed by lang. Index 3 uses the Cyrillic font, 5 the Japanese one and 6
	/// the Korean one, which matches the indices the language buttons pass in Settings (en 0, pl 1,
	/// de 2, ru 3, fr 4, jp 5, kr 6).
	/// </summary>
	private string[] txtFonts = new string[] {"euLatinFontInfo","euLatinFontInfo","euLatinFontInfo","ruCyrillicFontInfo","euLatinFontInfo","japanFontInfo","koreanFontInfo" };
	public UIToolkit spritesAtlas;
	/// <summary>
	/// One text atlas per language, indexed like txtFonts. Start deactivates every entry except
	/// txtAtlases[lang], and each UIText built afterwards reads from that same entry.
	/// </summary>
	public UIToolkit[] txtAtlases;
	public guiState gui;
	/// <summary>
	/// Latch for the escape key. It is set when an escape action starts, so a held or repeated key
	/// does not stack coroutines, and it is cleared by the screen the action opens:
	/// ExitConfirmation, GiveFiveWindowShow or the main menu fade-in callback.
	/// </summary>
	private bool escAction = false; 
	/// <summary>
	/// Uniform widget scale from setGlobalScale, multiplied into almost every widget's localScale;
	/// it has to be computed before the builders in Start run.
	/// </summary>
	float gScale = 1f;
	/// <summary>
	/// hOffset and vOffset are half the screen width and height in pixels. Panels are parked
	/// off-screen and slid in by these distances, so a show and its matching hide must move by the
	/// same amount to land back where they started.
	/// </summary>
	private int hOffset;
	private int vOffset;
	
	// GUIs
	int[] layers = { 0, -2, -4, -6, -8, -9 }; //0- normal layer 1 - font layer
	// LevelCompletted
	private UISprite levelsHolder;
	private UISprite levelCompletedBckg;
	private UISprite levelComplettedFadingBckg;
	private UISprite pauseMenuHolder, pauseMenuFadingBckg, pauseManuBckg;
	private UISprite roomsCounterHolder;
	private UISprite markerChecktHolder;
	private UISprite markerCheckt;
	private UISprite cleverBoy;
	private UISprite exitBckg;
	private UISprite exitHolder;
	private UISprite warningBckg;
	private UISprite giveFiveHolder;
	private UISprite giveBckg;
	private UISprite giveFiveBckg;
	private UISprite giveFiveBckg2;
	private UISprite roomProgress;
	private UISprite appInfoBckg;
	private UISprite loadingBckg;
	private UISprite shareHolder;
	/// <summary>
	/// checktStars and cornerStars are fixed-size arrays that MainMenu() fills by explicit index.
	/// LevelMarkChecktAnimation walks them in index order and needs every slot to be set.
	/// </summary>
	private UISprite[] checktStars; 
	/// <summary>
	/// Three result stars of the level-complete panel. State 1 shows the second image, given to
	/// collected stars; state 0 shows the first, and every star is reset to 0 when the panel hides.
	/// </summary>
	private UIStateSprite[] complettedStars;
	/// <summary>
	/// One dot per room under the level grid; the room arrows set all dots to 0 and then give state
	/// 1 to the room on display.
	/// </summary>
	private UIStateSprite[] roomsCounter;
	private UISprite[] cornerStars;
	private UISprite[] giveFiveStar;
	// Buttons
	string[] complettedStarsImages = {"levelCompletteStar0.png","levelCompletteStar1.png"};
	/// <summary>
	/// Two-frame image lists for UIStateSprite: state 0 uses the first file name and state 1 the
	/// second.
	/// </summary>
	string[] roomsCounterImages = {"roomsCounter0.png","roomsCounter1.png"};
	private UIButton toLevelSelect, toMainMenu;
	private UIButton nextRoom, previousRoom;
	private UIButton nextLevel, exitToMainMenu, restartLevel;
	private UIButton pauseRestart, pauseMainMenu;
	private UIButton pause;
	private UIButton pauseResume;
	private UIButton settings, help;
	private UIButton exitYes, exitNo;
	private UIButton playServicesLogin;
	private UIButton shareFacebook;
	private UIButton shareTwitter;
	private UIButton removeADS;
	private UIButton giveFive;
	private UIButton giveFiveButton;
	private UIButton noNowButton;
	private UIButton closeWindow;
	private UIButton pl, en, de,kr,jp,ru,fr, restorePurchase;
	private UIButton exitInfo;
	private UIStateButton pauseSound, soundSettings, disableShadow;
	/// <summary>
	/// Star count of the last finished level, written by GoalReached. NonSerialized keeps it out of
	/// Unity's serialized data, so it starts at zero on every run.
	/// </summary>
	[NonSerialized]
	public int starsCollected = 0;

	//LevelsSelect
	private int allRooms = 4;
	/// <summary>
	/// Grid size is allRooms rooms of levelsInRoom levels each. LevelsSelectButtonsConfig wires
	/// exactly 4 by 10 buttons by hand, so changing either value also means changing that method.
	/// </summary>
	private int levelsInRoom = 10;
	/// <summary>
	/// Runtime model of the level select: for each room, its widgets plus the isLocked, stars and
	/// levelsForLoad arrays. It holds the live progress, and levelsData is rebuilt from it before
	/// every save.
	/// </summary>
	private Rooms[] levelsRoom;
	/// <summary>
	/// Scene number of the first level. Slots are numbered one after another from it across all
	/// rooms, so room 0 level 0 loads scene Level5 and room 3 level 9 loads Level44 (5 + 39).
	/// </summary>
	private int levelsForLoadStartIndex = 5;
	/// <summary>
	/// Room shown in level select, moved by the arrow buttons and by the next-level transition. It
	/// is separate from actualRoomIndex, which names the room of the level being played.
	/// </summary>
	private int actualRoom;
	/// <summary>
	/// Star total per room shown in the progress badge. LevelsButtonsConfig replaces this array
	/// with sums of stars over unlocked levels, so these starting numbers only matter until it
	/// first runs.
	/// </summary>
	private int[] roomsProgress = new int[] {20,30,40,50};
	/// <summary>
	/// Rating sprite frames indexed by star count 0 to 3. The level star state is set straight from
	/// stars[i], so a count outside 0..3 has no frame.
	/// </summary>
	private string[] levelStarRatingState = {"levelSelectRatingStar_0.png",
											"levelSelectRatingStar_1.png",
											"levelSelectRatingStar_2.png",
											"levelSelectRatingStar_3.png"};
	private UIText roomTitleFont;
	private float roomTitleFontSize = 1.5f;
	private UIText levelComplettedFont;
	private float levelComplettedFontSize = 1.7f;
	private UIText warningFont;
	private float warningMessageFontSize = 1f;
	private UITextInstance warningMessage;
	private UIText loadingLevelFont;
	private UITextInstance loadingLevelMessage;
	private UITextInstance giveFiveMessage01;
	private UITextInstance giveFiveMessage02;
  	private UIText giveFiveFont;
	private  UITextInstance notNowTxt;
  	private UIText roomProgressFont;
	private UITextInstance roomProgressMsg;
	private float roomProgressFontSize = 0.75f;
	private UIText appInfoFont;
	private UITextInstance appInfoTxt;
	private UITextInstance levelCompletedTxt;
  	private UITextInstance levelCompletedZeroTxt;
	private UITextInstance levelCompleted2Txt;
	private UITextInstance roomLevelInfoTxt;

	/// <summary>
	/// Indices of the level being played. LoadLevel sets them, and saving results and IsLastLevel
	/// read them.
	/// </summary>
	[NonSerialized]
	public int actualLevelIndex = 0;//zmienna wykorzystywana do wyzerowania statusu gwiazdki
	[NonSerialized]
	public int actualRoomIndex = 0;
	/// <summary>
	/// Not assigned in this class. The null checks in LevelCompletted and PauseMenu skip the level
	/// actions while it is unset, but the help button calls it without a check.
	/// </summary>
	[NonSerialized]
	public GUIManager guiManager;

	//LevelsData
	int maxRooms = 20;//max room
	/// <summary>
	/// Folder for the save file, set to Application.persistentDataPath in Start. Every file path is
	/// dataPath plus getFilename(), so saving and loading need Start to have run.
	/// </summary>
	private string dataPath;
	private string filePath = "/HiScoresData.omg";





	/// <summary>
	/// Serializable snapshot of progress. The save builders recreate it with maxRooms (20) entries,
	/// copy live data into the first allRooms entries and write the rest as locked with zero stars.
	/// </summary>
	public LevelSaveData[] levelsData;
	public SpriteRenderer mainMenuBackground;
	public SpriteRenderer loadingBackground;
	public SpriteRenderer levelSelectBackground;
	public SpriteRenderer levelSelectBackground1;
	public Sprite[] roomsSelectBackgrounds;
	public GameObject[] backgroundsObjects;
	public SpriteRenderer gameLogoObject;
	public Sprite[] gameLogo;
	public AudioClip famfare;
	public AudioClip musicSound;
	public AudioClip completeStar;
	public AudioClip buttons;
	/// <summary>
	/// Music volume captured in Start. GoalReached halves the source volume, and GameHUD(true)
	/// restores it from this value.
	/// </summary>
	private float musicVolume;


	public GameObject faceCamPrefab;
	private GameObject faceCamObj;
	/// <summary>
	/// Player picture fetched in LoadDataFromCloud. Once it is non-null it is kept and never
	/// fetched again.
	/// </summary>
	private Texture2D playerTexture;
	
	public SpriteRenderer playerIconSprite;
	public GameObject maskObj;

	public GameObject[] text3d;
	public Camera UICamera;



	
	//Unlock
	private int roomIndexUnlock, levelIndexUnlock;

	//GiveFive
	private int giveFiveCount;

	//Rate Me Link
	public rateStore store;
	/// <summary>
	/// Rating links, indexed by the rateStore value held in store.
	/// </summary>
	[NonSerialized]
	public string[] rateMeLink = {"market://details?id=com.example.game","http://itunes.apple.com/app/id000000000"};

	#region Options

	/// <summary>
	/// Feature switches read throughout the class: useInAppPurchase gates the remove-ads and
	/// restore-purchase buttons, useLangs gates the language buttons, and useCloudData decides
	/// whether progress is loaded and saved through OnlineServices.
	/// </summary>
	public bool useInAppPurchase;
	public bool useLangs;
	[NonSerialized]
	public int lang;

	/// <summary>
	/// Raw cloud save bytes, deserialized by CreataLoadedData; an empty array sends that method to
	/// the local file instead.
	/// </summary>
	[NonSerialized]
	public byte[] savedData;
	public bool useCloudData;
	#endregion
	private bool changeLvlStars;
	/// <summary>
	/// Launch counter read from PlayerPrefs and incremented once per Start; GiveFiveAutoShow
	/// compares it with 2.
	/// </summary>
	private int sessionNumber;
	private bool usePlayerIcone;
	public Color color;



	/// <summary>
	/// Scales a background sprite so its height fills the main orthographic camera's view plus
	/// 0.02. The x scale uses the same factor, so the aspect ratio is kept and the width is not
	/// fitted to the screen. Example: orthographicSize 5 gives a view 10 units high, so a sprite 8
	/// units tall gets scale 10 / 8 + 0.02 = 1.27. Objects without a SpriteRenderer are left
	/// untouched.
	/// </summary>
	private void ResizeSpriteToScreen (GameObject objToScale) {
		SpriteRenderer sr = objToScale.GetComponent <SpriteRenderer>();
		if (sr == null) {
			return;
		}
		objToScale.transform.localScale = new Vector3(1,1,1);
		float width = sr.sprite.bounds.size.x;
		float height = sr.sprite.bounds.size.y;
		float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
		objToScale.transform.localScale = new Vector3(
			worldScreenHeight / height + 0.02f,
			worldScreenHeight / height + 0.02f,
			1);
	}
	/// <summary>
	/// Same height fit as ResizeSpriteToScreen, applied to the player icon object.
	/// </summary>
	private void ResizePlayerIcon(GameObject objToScale){
		SpriteRenderer sr = objToScale.GetComponent <SpriteRenderer>();
		if (sr == null) {
			return;
		}
		objToScale.transform.localScale = new Vector3(1,1,1);
		float width = sr.sprite.bounds.size.x;
		float height = sr.sprite.bounds.size.y;
		float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
		objToScale.transform.localScale = new Vector3(
			worldScreenHeight / height + 0.02f,
			worldScreenHeight / height + 0.02f,
			1);
	}


	

	/// <summary>
	/// Frees the widgets that only the menus use once a level has loaded: each room's title,
	/// holder, digits, buttons, rating stars and video buttons, plus the settings buttons, the
	/// rating window and the exit buttons. Every return to a menu shown in this class first
	/// destroys this object and then reloads the MainMenu scene.
	/// </summary>
	private void DestroyUnused()//Do usunięcia i store w pamięci 
	{

		
		for(int x= 0; x < allRooms; x++)
		{
			levelsRoom[x].title.destroy();
			// Each room's holder is stored at its own index in levelHolder, so [x][x] is the only
			// filled slot.
			levelsRoom[x].levelHolder[x].destroy();
			for(int i = 0; i < levelsInRoom; i ++)
			{
				// Destroy levelSelectImages
				levelsRoom[x].levelDigit[i].destroy();
				levelsRoom[x].levelSelectBckg[i].destroy();
				levelsRoom[x].levelStar[i].destroy();
				levelsRoom[x].levelSelectBckgLocked[i].destroy();
				levelsRoom[x].videoAds[i].destroy();
			}
		}

		// Destroy Settings
		settings.destroy();
		soundSettings.destroy();
		disableShadow.destroy();
		restorePurchase.destroy();
		en.destroy();
		pl.destroy();
		de.destroy();
		ru.destroy();
		fr.destroy();
		jp.destroy();
		kr.destroy();
		playServicesLogin.destroy();
		// Destroy Give Five Window
		giveFiveBckg.destroy();
		giveFiveHolder.destroy();
		giveFiveBckg2.destroy();
		giveBckg.destroy();
		closeWindow.destroy();
		giveFiveButton.destroy();
		giveFiveStar[4].destroy();
		noNowButton.destroy();
		giveFiveMessage01.destroy();
		giveFiveMessage02.destroy();

		removeADS.destroy();
		// Destroy exit confirm
		exitYes.destroy();
		exitNo.destroy();
		UnityEngine.Debug.Log("DestrouyUnused");
	}

	/// <summary>
	/// Runs before Start. It keeps this object and the tagged GUIs object alive across scene loads,
	/// so the widgets and progress survive entering a level, and it fits each background object to
	/// the screen.
	/// </summary>
	private void Awake(){
        
		guisObj = GameObject.FindWithTag("GUIs");

		// The loading backdrop stays off until LoadingScreen turns it on.
		loadingBackground.enabled = false;


		// The base and overlay renderers start with the first two room pictures; the room arrows
		// later swap these sprites to crossfade between rooms.
		levelSelectBackground.sprite = roomsSelectBackgrounds[0];
		levelSelectBackground1.sprite = roomsSelectBackgrounds[1];

		DontDestroyOnLoad(this.gameObject);
		DontDestroyOnLoad(guisObj);
		foreach (GameObject bckg in backgroundsObjects) {
			ResizeSpriteToScreen(bckg);
		}
	}
	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start(){
		// The scale is computed first because the builders below bake gScale into the widget
		// scales.
		setGlobalScale();
		// Captured before any level lowers the volume, so GameHUD can restore it.
		musicVolume = GetComponent<AudioSource>().volume;
		// Half-screen offsets, used as the slide distance by every panel animation.
		hOffset = Screen.width/2;
		vOffset = Screen.height/2;
		//Data
        dataPath = Application.persistentDataPath;
		// On first launch there is no save file, so default progress is built in memory.
		if (!File.Exists (dataPath + getFilename())) {
			CreateDefaultLevelsData();
		}
		// lang selects the text atlas and font for every UIText created below, so it has to be
		// read before the builders run.
		lang = LanguageManager.Instance.language;
		for(int i = 0; i < txtAtlases.Length; i++) {
			if(lang != i) {
				txtAtlases[i].gameObject.SetActive(false);
			}
		}

        //GUIS  GUIButtons 
		MainMenu();
		// MainMenu() on the line above creates toLevelSelect, removeADS, giveFive and the level
		// grid, which the later builders and handlers use, so it has to run first.
		ExitConfirm();
		//UI
		StartCoroutine (PetlaGUIs());
		// Settings, the loading message, the warning overlay and the rating window are all created
		// hidden; ShowStart, started at the end of MainMenu(), reveals only the main menu.
		Settings();
		LoadingMessage();
		WarningMessages();
		GiveFive();
		// The session count survives restarts in PlayerPrefs. The first launch stores 1 and the
		// second stores 2, which is the only value GiveFiveAutoShow reacts to.
		if(PlayerPrefs.HasKey("sessionNumber"))
		{
			sessionNumber = PlayerPrefs.GetInt("sessionNumber");
		}
		else
		{
			sessionNumber = 0;
		}
		sessionNumber++;
		PlayerPrefs.SetInt("sessionNumber", sessionNumber);
		// giveFiveStatus 0 means the rating prompt has not been accepted; only the rate button
		// sets it to 1.
		if(!PlayerPrefs.HasKey("giveFiveStatus"))
		{
			PlayerPrefs.SetInt("giveFiveStatus", 0);
		}
		// PlayerPrefs.Save writes the counter and the status to disk now rather than at shutdown.
		PlayerPrefs.Save();
		UnityEngine.Debug.Log("session " + sessionNumber + " | giveFive " + PlayerPrefs.GetInt("giveFiveStatus"));
	}

	/// <summary>
	/// Builds the shared one-line message overlay: a black bar as wide as the screen plus 100
	/// pixels and 90 scaled units high, with centred white text on top. Both are faded to alpha 0
	/// at once and hidden, so WarningMessageInit must unhide them before it fades them in.
	/// </summary>
	private void WarningMessages()
	{
		warningBckg = spritesAtlas.addSprite ("blackDot.png", 0, 0, layers [4]);
		warningBckg.setSize(Screen.width + 100, 90*UI.scaleFactor);
		warningBckg.positionCenter();
		warningBckg.localScale = new Vector3 (1f, 1f*gScale, 1f);
		warningFont = new UIText(txtAtlases[lang], txtFonts[lang], txtFonts[lang]+".png");
		warningMessage = warningFont.addTextInstance("Warning Message !!! ", 0, 0, warningMessageFontSize, layers[5],Color.white, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);

		// Parenting the text to the bar makes both move and scale together.
		warningMessage.parentUIObject = warningBckg;
		warningMessage.positionCenter();
		warningMessage.alphaTo (0.001f, 0f, Easing.Linear.easeInOut);
		warningBckg.alphaTo (0.001f, 0f, Easing.Linear.easeInOut);
		warningMessage.localScale = new Vector3 (1f * gScale, 1f * gScale, 1f);
		warningBckg.hidden = true;
		warningMessage.hidden = true;
	}

	/// <summary>
	/// parm 1- login,parm2- loadDataFromCloud, parm3- exit, parm4- post msg, parm-0 close msg
	/// success- if success false error msg will be shown
	/// </summary>
	/// <param name="parm">Parm.</param>
	/// <param name="success">If set to <c>true</c> success.</param>
	public void WarningMessages(int parm, bool success)
	{
		// Case 3 with success false, and case 0, hide the overlay at once without new text. Case 4
		// shows the overlay for both outcomes, with different text. Cases 1 and 2 on failure set
		// the error text but take the hide path with success false, which waits 4 seconds before
		// fading.
		if (parm == 1) {
			if(success)
			{
				warningMessage.text = LanguageManager.Instance.loginMessage[lang];
				StartCoroutine(WarningMessageInit(true, true));
			}
			else
			{
				warningMessage.text = LanguageManager.Instance.loginError[lang];
				StartCoroutine(WarningMessageInit(false, false));
			}		
		}
		else if (parm == 2)
		{
			if(success)
			{
				warningMessage.text = LanguageManager.Instance.loadCloudDataMessage[lang];
				StartCoroutine(WarningMessageInit(true, true));
			}
			else
			{
				warningMessage.text = LanguageManager.Instance.loadDataError[lang];
				StartCoroutine(WarningMessageInit(false, false));
			}		
		}
		else if (parm == 3)
		{
			if(success)
			{
				warningMessage.text = LanguageManager.Instance.exitMessage[lang];
				StartCoroutine(WarningMessageInit(true, true));
			}
			else
			{
			StartCoroutine(WarningMessageInit(false, true));
			}		
		}
		else if (parm == 4)
		{
			if(success)
			{
				warningMessage.text = LanguageManager.Instance.PostMsgSuccess[lang];
				StartCoroutine(WarningMessageInit(true, true));
			}
			else
			{
				warningMessage.text = LanguageManager.Instance.PostMsgFailed[lang];
				StartCoroutine(WarningMessageInit(true, true));
			}		
		}
		else if(parm == 0)
		{
			StartCoroutine(WarningMessageInit(false, true));
			// Closing the message also shows the player icon again when usePlayerIcone is on.
			ShowPlayerIcon(true);
		}
		
	}
	/// <summary>
	/// warning message init
	/// </summary>
	/// <returns>The message init.</returns>
	/// <param name="show">If set to <c>true</c> show.</param>
	IEnumerator WarningMessageInit(bool show, bool success)
	{
		// The show path fades the bar to 0.9 over 0.6 s and the text to 1 over 0.8 s. On the main
		// menu it also dims and locks the play button and hides the remove-ads and rating buttons.
		// The hide path fades both out in about 0.25 s. The callback on the text fade puts the
		// main menu buttons back, but only when hiding and only while gui is still mainMenu.
		UIAnimation ani;
		UIAnimation ani2;
		if(show)
		{
			warningBckg.hidden = false;
			warningMessage.hidden = false;
			ani = warningBckg.alphaTo (0.6f, 0.9f, Easing.Linear.easeInOut);
			ani2 = warningMessage.alphaTo (0.8f, 1f, Easing.Linear.easeInOut);
			if(gui == guiState.mainMenu)
			{
				toLevelSelect.alphaTo (0.3f, 0.3f, Easing.Linear.easeOut);
				toLevelSelect.disabled = true;
				if(useInAppPurchase)
				{
					removeADS.disabled = true;
					removeADS.hidden = true;
				}
				giveFive.disabled = true;
				giveFive.hidden = true;
			}
			// On the level-complete screen the message closes itself after 4 seconds; on other
			// screens it stays up until another WarningMessages call hides it.
			if(gui == guiState.levelSuccess)
			{
				yield return new WaitForSeconds(4f);
				StartCoroutine(WarningMessageInit(false, true));
			}
		}
		else
		{
			// success false keeps the message on screen for 4 more seconds before it fades.
			if(!success)
			{
				yield return new WaitForSeconds(4f);
			}
			ani = warningBckg.alphaTo (0.2f, 0f, Easing.Linear.easeInOut);
			ani2 = warningMessage.alphaTo (0.25f, 0, Easing.Linear.easeInOut);
			if(gui == guiState.mainMenu)
			{
				toLevelSelect.alphaTo (0.25f, 1f, Easing.Linear.easeOut);
			}
		}
		// ani2 is assigned on both paths before this point, so the callback is always attached to
		// the text fade.
		ani2.onComplete = delegate{
			
			if(!show)
			{
				if(gui == guiState.mainMenu)
				{
					warningBckg.hidden = true;
					warningMessage.hidden = true;
					toLevelSelect.hidden = false;
					toLevelSelect.disabled = false;
					if(OnlineServices.Instance.adsEnabled && useInAppPurchase){
						removeADS.disabled = false;
						removeADS.hidden = false;
					}
					giveFive.disabled = false;
					giveFive.hidden = false;
					settings.disabled = false;
				}

			}
			
		};
		yield return null;
	}
	/// <summary>
	/// Loading message that present on loading screen
	/// </summary>
	private void LoadingMessage()
	{
		//loadingBckg
		loadingBckg = spritesAtlas.addSprite ("blackDot.png", 0, 0, layers [1]);
		// Same bar-and-text layout as the warning overlay, but on layers[1] and layers[4], with
		// the localized loading text at room-title size.
		loadingBckg.setSize(Screen.width + 100, 90*UI.scaleFactor);
		loadingBckg.positionCenter();
		// The bar's alpha is set to 0.75 once here and the text starts at 0;
		// LoadingMessageshowHide fades only the text and just hides or unhides the bar.
		loadingBckg.alphaTo (0.1f, 0.75f, Easing.Linear.easeIn);
		loadingBckg.localScale = new Vector3 (1f, 1f*gScale, 1f);
		loadingBckg.hidden = true;
		loadingLevelFont = new UIText(txtAtlases[lang], txtFonts[lang], txtFonts[lang]+".png");
		loadingLevelMessage = loadingLevelFont.addTextInstance(LanguageManager.Instance.loadLevel[lang], 0, 0, roomTitleFontSize, layers[4],Color.white, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		loadingLevelMessage.positionCenter();
		loadingLevelMessage.alphaTo (0.001f, 0, Easing.Linear.easeInOut);
		loadingLevelMessage.hidden = true;
		loadingLevelMessage.localScale = new Vector3 (1f * gScale, 1f * gScale, 1f);
	}
	/// <summary>
	/// Creating files wit hinitial data fot the levelss
	/// </summary>
	public void CreateDefaultLevelsData()
	{
		// Fills levelsData with maxRooms (20) rooms of levelsInRoom slots, each with zero stars.
		// isLocked is declared outside both loops, turns true at room 2 level 2 and then stays
		// true. So rooms 0 and 1 and the first two levels of room 2 start unlocked, and every
		// later slot, including rooms 3 to 19, starts locked. Only memory is filled here;
		// SaveGameData writes the file.
		levelsData = new LevelSaveData[maxRooms];
		bool isLocked = false; 
		for(int x = 0; x < maxRooms; x++)
		{
			levelsData[x] = new LevelSaveData();
			levelsData[x].isLocked = new bool[levelsInRoom]; 
		 	levelsData[x].collectedStars = new int[levelsInRoom]; 
			for(int i = 0; i < levelsInRoom; i++)
			{

                if (x == 2 && i > 1)
                {
                    isLocked = true;
                }
				levelsData[x].isLocked[i] = isLocked;
				levelsData[x].collectedStars[i] = 0;
			}


		} 
        // Debug builds report progress through OnlineServices.consoleMessage; release builds skip
        // these status strings.
        if (UnityEngine.Debug.isDebugBuild)
        {
            OnlineServices.Instance.consoleMessage = "DefaultDataWasCreated";
        }
					
	}

	#region SavingDataMethod
	/// <summary>
	/// saving progress to the local save file
	/// </summary>
	public void SaveGameData()
	{
		// Serializes the whole levelsData array with BinaryFormatter, so LevelSaveData must be
		// serializable. File.Create truncates an existing file, so each save replaces the previous
		// one entirely.
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(dataPath + getFilename());
		bf.Serialize(file, levelsData);
		file.Close();

	}

	/// <summary>
	/// Saving the game.
	/// </summary>
	public byte[] WebSaveData()
	{
		// Same serialization as SaveGameData, but into memory; the bytes are returned to the
		// caller instead of written to a file.
		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream ms = new MemoryStream();
		bf.Serialize(ms, levelsData);
		return ms.ToArray();
	}
	public void LoadWebData()
	{		
		
		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream ms = new MemoryStream();
		LevelSaveData[] test = (LevelSaveData[])bf.Deserialize(ms);
		
	}

	/// <summary>
	/// Entry point for cloud loading; the work runs in the CreataLoadedData coroutine.
	/// </summary>
	public void LoadGoogleData()
	{
		StartCoroutine(CreataLoadedData());

	}
	IEnumerator CreataLoadedData()
	{
		
		// Runs only when signed in with cloud data enabled; otherwise nothing is loaded here. It
		// hides the sign-in button, asks OnlineServices to open the saved game, yields one frame
		// at a time while dataIsLoaded stays true, and then clears the flag itself.
		if(OnlineServices.Instance.isAuthenticated() && useCloudData){
			playServicesLogin.disabled = false;
			playServicesLogin.hidden = true;
			OnlineServices.Instance.OpenSavedGame(false);
			while(OnlineServices.Instance.dataIsLoaded) {
                if (UnityEngine.Debug.isDebugBuild)
                {
                    OnlineServices.Instance.consoleMessage = "LoadingGoogleData";
                }
				yield return null;
			} 
			OnlineServices.Instance.dataIsLoaded = false;
			bool dataIsNull = false;
            if (UnityEngine.Debug.isDebugBuild)
            {
                OnlineServices.Instance.consoleMessage = "googleCreatedDataForLoad";
            }
			BinaryFormatter bf = new BinaryFormatter();
			MemoryStream file = new MemoryStream(savedData);
			// savedData must not be null, because the MemoryStream is built from it before this
			// length check. A non-empty buffer is deserialized and copied slot by slot into
			// levelsRoom for the first allRooms rooms; an empty one falls back to the local file
			// through LoadGameData.
			if(savedData.Length > 0)
			{
				LevelSaveData[] data = (LevelSaveData[])bf.Deserialize(file);
                if (UnityEngine.Debug.isDebugBuild)
                {
                    OnlineServices.Instance.consoleMessage = "DataLenght " + data.Length;
                }
				// levelsData gets fresh entries without arrays here; CreateDataForSave and
				// DataForUnlockLevel rebuild it from levelsRoom before they save.
				levelsData = new LevelSaveData[maxRooms];
				for(int i = 0; i < allRooms; i++)
				{
					levelsData[i] = new LevelSaveData();
					for(int x = 0; x < levelsInRoom; x++)
					{

						levelsRoom[i].isLocked[x] = data[i].isLocked[x];
						levelsRoom[i].stars[x] = data[i].collectedStars[x];

					}
				}
			}
			else
			{
                if (UnityEngine.Debug.isDebugBuild)
                {
                    OnlineServices.Instance.consoleMessage = "SavedDataIsNull";
                }
				LoadGameData();
			}
		}
	}
	public void LoadGameData()
	{
		
		
		// Does nothing when the save file is missing. If Deserialize throws
		// SerializationException, the file is closed and ignored and levelsRoom stays unchanged.
		// Otherwise isLocked and stars for the first allRooms rooms are copied into levelsRoom,
		// which the level select reads, so the file must hold at least allRooms rooms of
		// levelsInRoom entries.
		if (File.Exists (dataPath + getFilename())) 
		{
			BinaryFormatter bf = new BinaryFormatter();
			FileStream file = File.Open(dataPath + getFilename(), FileMode.Open);
			LevelSaveData[] load;
			try
			{
				load = (LevelSaveData[])bf.Deserialize(file);
			}
			catch(System.Runtime.Serialization.SerializationException)
			{
				return;
			}
			finally
			{
				// finally closes the file on the success path and on the early return alike.
				file.Close();
			}
			
			levelsData = new LevelSaveData[maxRooms];
			for(int i = 0; i < allRooms; i++)
			{
				levelsData[i] = new LevelSaveData();
				for(int x = 0; x < levelsInRoom; x++)
				{
					
					levelsRoom[i].isLocked[x] = load[i].isLocked[x];
					levelsRoom[i].stars[x] = load[i].collectedStars[x];
					
				}
			}
			
			
			UnityEngine.Debug.Log("LocalSaveGameLoaded | filename: " + getFilename());
		}
	}
	/// <summary>
	/// Datas for unlock level
	/// </summary>
	private void DataForUnlockLevel(int room, int level)
	{
		// Marks one level unlocked in levelsRoom, then rebuilds levelsData from levelsRoom: rooms
		// below allRooms copy the live flags and stars, and the slots after them up to maxRooms
		// are locked with zero stars. With 4 rooms, entries 4 to 19 are all locked. The file is
		// written in both branches, and a signed-in cloud user gets PrepareToSave first.
		levelsRoom[room].isLocked[level] = false;
		levelsData = new LevelSaveData[maxRooms];
		for(int x = 0; x < maxRooms; x++)
		{
			levelsData[x] = new LevelSaveData();
			levelsData[x].isLocked = new bool[levelsInRoom]; 
			levelsData[x].collectedStars = new int[levelsInRoom]; 
			for(int i = 0; i < levelsInRoom; i++)
			{
				
				if(x < allRooms)
				{
					levelsData[x].isLocked[i] = levelsRoom[x].isLocked[i];
					levelsData[x].collectedStars[i] = levelsRoom[x].stars[i];
				}
				else
				{
					levelsData[x].isLocked[i] = true; 
					levelsData[x].collectedStars[i] = 0;
				}
				
			}
		} 
		if(OnlineServices.Instance.isAuthenticated() && useCloudData){
			OnlineServices.Instance.PrepareToSave();
			SaveGameData();
            if (UnityEngine.Debug.isDebugBuild)
            {
                OnlineServices.Instance.consoleMessage = "DataForSaveWasCreated";
            }
		}
		else{
			SaveGameData();
		}
		
	}

	/// <summary>
	/// creater save data.
	/// </summary>
	/// <param name="collectedStars">Collected stars.</param>
	public void CreateDataForSave(int collectedStars)
	{
		// Does nothing unless the new result beats the stored stars for the current level.
		// Otherwise it reports the star gain and the result to OnlineServices, stores the new
		// count, unlocks the following level and saves. Example: room 1, level 9, stored 1, new 2
		// gives increment 1, and because level 9 is the last of a room that is not the final one,
		// room 2 level 0 is unlocked. For room 3 level 9 the else branch makes level 10, which
		// fails the bound check, so nothing unlocks.
		int level = actualLevelIndex;
		int room = actualRoomIndex;
		if(levelsRoom[actualRoomIndex].stars[level] < collectedStars)
		{
			int increment = collectedStars - levelsRoom[actualRoomIndex].stars[level];
			OnlineServices.Instance.GoogleIncrementalArchivments(actualRoomIndex, increment);
			OnlineServices.Instance.LevelCompledEvent(actualRoomIndex, actualLevelIndex, collectedStars);
			levelsRoom[actualRoomIndex].stars[level] = collectedStars;
			// Three stars, the most the result panel shows, also calls UnlockArchivment for this
			// room and level.
			if(collectedStars == 3)
			{
				OnlineServices.Instance.UnlockArchivment(actualRoomIndex, level); 
			}
			if(actualLevelIndex == (levelsInRoom - 1) && actualRoomIndex < allRooms - 1)
			{
				room++;
				level = 0;
			}
			else
			{
				level++;
			}
			// Guards the slot index, so finishing the last level of the last room writes nothing
			// past the array.
			if(level < levelsInRoom)
			{
				levelsRoom[room].isLocked[level] = false;
			}
			//Next Level
			
			
			levelsData = new LevelSaveData[maxRooms];
			// Same rebuild as in DataForUnlockLevel; both copies have to match the LevelSaveData
			// layout.
			for(int x = 0; x < maxRooms; x++)
			{
				levelsData[x] = new LevelSaveData();
				levelsData[x].isLocked = new bool[levelsInRoom]; 
				levelsData[x].collectedStars = new int[levelsInRoom]; 
				for(int i = 0; i < levelsInRoom; i++)
				{
					if(x < allRooms)
					{
						levelsData[x].isLocked[i] = levelsRoom[x].isLocked[i];
						levelsData[x].collectedStars[i] = levelsRoom[x].stars[i];
					}
					else
					{
						levelsData[x].isLocked[i] = true; 
						levelsData[x].collectedStars[i] = 0;
					}
					
				}
			} 
			if(OnlineServices.Instance.isAuthenticated() && useCloudData){
				OnlineServices.Instance.PrepareToSave();
				SaveGameData();
                if (UnityEngine.Debug.isDebugBuild)
                {
                    OnlineServices.Instance.consoleMessage = "CreatedDataForSave";
                }
			}
			else{
				SaveGameData();
			}
			
		}
	}
	#endregion
	/// <summary>
	/// Zwraca ścieżkę do pliku z zapisem gry
	/// </summary>
	/// <returns>The filename.</returns>
	string getFilename()
	{
		// Relative name added to dataPath for every save, load and existence check; the leading
		// slash supplies the path separator.
		return "/gameData.omg";
	}



	/// <summary>
	/// Initials the GUI
	/// </summary>
	public IEnumerator PetlaGUIs()
	{
		// Endless per-frame loop, started once in Start. What escape does depends on the screen:
		// the main menu opens the exit dialog (not while cloud data is loading), the exit dialog
		// closes, level select returns to the main menu, and the rating window closes. escAction
		// blocks a second trigger until the target screen clears it. The level-select branch uses
		// GetKey, so a held key counts, and only the latch stops it firing every frame.
		while(true)
		{
            if (Input.GetKeyDown("escape") && gui == guiState.mainMenu && escAction == false && !OnlineServices.Instance.dataIsLoaded)
            {
                escAction = true;
                StartCoroutine(ExitConfirmation(1));
            }
            else if (Input.GetKeyDown("escape") && gui == guiState.exitConfirm && escAction == false)
            {
                escAction = true;
                StartCoroutine(ExitConfirmation(2));
            }
            else if (Input.GetKey("escape") && gui == guiState.levelSelect && escAction == false)
            {
                escAction = true;
                StartCoroutine(MainMenu(true));
                StartCoroutine(LevelSelect(false));
            
            }
            else if (Input.GetKeyDown("escape") && gui == guiState.giveFive && escAction == false)
            {
                escAction = true;
                StartCoroutine(GiveFiveWindowShow(false, 0));

            }
            // While OnlineServices reports loading, the main menu buttons are forced off every
            // frame; other code, such as the main menu fade-in callback, enables them again.
            if (OnlineServices.Instance.dataIsLoaded)
			{
				toLevelSelect.disabled = true;
                giveFive.disabled = true;
                if(useInAppPurchase){
					removeADS.disabled = true;		
				}
                settings.disabled = true;
			}
			
			yield return null;
		}
		
	}
	private IEnumerator ExitConfirmation(int parm)
	{
		// parm 1 opens the dialog: it sets gui, shows the dark backdrop and the yes/no buttons,
		// locks the other menu buttons and shows the exit text through WarningMessages(3, true).
		// parm 2 reverses all of this and hides the text at once through WarningMessages(3,
		// false). Both clear escAction, so the next escape press is accepted.
		if(parm == 1)
		{
			UnityEngine.Debug.Log("ShowExitConfirm");
			gui = guiState.exitConfirm;
			toLevelSelect.disabled = true;
			exitBckg.hidden = false;
			exitYes.hidden = false;
			exitNo.hidden = false;
			escAction = false;
			if(useInAppPurchase){
				removeADS.disabled = true;
			}
			giveFive.disabled = true;
			WarningMessages(3,true);
		}
		if(parm == 2)
		{
			UnityEngine.Debug.Log("ShowMainMenu");
			gui = guiState.mainMenu;
			toLevelSelect.disabled = false;
			exitBckg.hidden = true;
			exitYes.hidden = true;
			exitNo.hidden = true;
			escAction = false;
			if(OnlineServices.Instance.adsEnabled && useInAppPurchase){
				removeADS.disabled = false;
			}
			giveFive.disabled = false;
			WarningMessages(3,false);
		}
		yield return null;
	}

	#region NewLoadingLogic
	/// <summary>
	/// Closes the result panel with parm 3, whose callback advances the level index and loads the
	/// next scene.
	/// </summary>
	private IEnumerator NextLevel(){
		StartCoroutine(LevelCompletted (false,3,0));
		yield return null;
	}
	#endregion	
	#region TakeScreenShotLogic
	/// <summary>
	/// Levels the mark checkt animation.
	/// </summary>
	/// <returns>The mark checkt animation.</returns>
	/// <param name="show">If set to <c>true</c> show.</param>
	private IEnumerator LevelMarkChecktAnimation(bool show)
	{
		// Shows or hides the big completion badge with its label, sparkles and corner stars. On
		// both paths the holder bounces to full gScale from the 0.1 scale set in MainMenu().
		// Showing fades the badge in, then reveals the 16 corner stars 0.02 s apart and the 15
		// sparkles 0.025 s apart. Hiding hides the badge at once, then fades each star out and
		// hides it after a 0.015 s wait.
		float alpha = 0;
		if(show)
		{
			alpha = 1f;
			markerCheckt.hidden = false;
			cleverBoy.hidden = false;
		}
		UIAnimation ani = markerCheckt.alphaTo (0.2f, alpha, Easing.Linear.easeIn);
		UIAnimation ani1 = cleverBoy.alphaTo (0.25f, alpha, Easing.Linear.easeIn);
		UIAnimation ani2 = markerChecktHolder.scaleTo (0.35f, new Vector3 (1f * gScale, 1f * gScale, 1f), Easing.Bounce.easeOut);
		UIAnimation[] starsAnim = new UIAnimation[checktStars.Length];
		int animIndex = 0;
		UIAnimation[] cornerStarAni = new UIAnimation[cornerStars.Length];
		int cornerAnimIndex = 0;
		if(show)
		{
			
			foreach(UISprite star in cornerStars)
			{
				star.hidden = false;
				cornerStarAni[cornerAnimIndex] = star.alphaTo(0.5f, 1f, Easing.Linear.easeIn);
				yield return new WaitForSeconds(0.02f);
				cornerAnimIndex++;
			}
			foreach(UISprite star in checktStars)
			{
				star.hidden = false;
				starsAnim[animIndex] = star.alphaTo(0.05f, 0.8f, Easing.Linear.easeIn);
				yield return new WaitForSeconds(0.025f);
				animIndex++;
			}
		}
		if(!show)
		{
			markerCheckt.hidden = true;
			cleverBoy.hidden = true;
			foreach(UISprite star in checktStars)
			{

				starsAnim[animIndex] = star.alphaTo(0.05f, 0f, Easing.Linear.easeIn);
				yield return new WaitForSeconds(0.015f);
				animIndex++;

				star.hidden = true;
			}
			foreach(UISprite star in cornerStars)
			{
				cornerStarAni[cornerAnimIndex] = star.alphaTo(0.5f, 0f, Easing.Linear.easeIn);
				yield return new WaitForSeconds(0.015f);
				cornerAnimIndex++;
				star.hidden = true;
			}
		}
		yield return null;
	}
	#endregion
	#region New Logic
	/// <summary>
	/// Wires the 40 level buttons and the 40 video-unlock buttons by hand. Each level button loads
	/// its own levelsForLoad scene with its room and level index. Each video button starts
	/// PlayUnlockedAds for its slot and gets the press bounce; the level buttons get no press
	/// handler here. The literal indices assume allRooms 4 and levelsInRoom 10.
	/// </summary>
	private void LevelsSelectButtonsConfig()
	{
		string videoID = OnlineServices.Instance.rewardedZoneID;
		levelsRoom[0].levelSelectBckg[0].onTouchUpInside += delegate(UIButton sender) {
			// The indices are literals, so each delegate stays bound to its own slot. A for-loop
			// variable captured in a delegate is shared by all iterations, so rewriting this as a
			// loop needs a copy per iteration.
			StartCoroutine (LoadLevel (levelsRoom[0].levelsForLoad[0], 0, 0, true));
		};
		levelsRoom[0].levelSelectBckg[1].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[0].levelsForLoad[1], 0, 1, true));
		};
		levelsRoom[0].levelSelectBckg[2].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[0].levelsForLoad[2], 0, 2, true));
		};
		levelsRoom[0].levelSelectBckg[3].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[0].levelsForLoad[3], 0, 3, true));
		};
		levelsRoom[0].levelSelectBckg[4].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[0].levelsForLoad[4], 0, 4, true));
		};
		levelsRoom[0].levelSelectBckg[5].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[0].levelsForLoad[5], 0, 5, true));
		};
		levelsRoom[0].levelSelectBckg[6].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[0].levelsForLoad[6], 0, 6, true));
		};
		levelsRoom[0].levelSelectBckg[7].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[0].levelsForLoad[7], 0, 7, true));
		};
		levelsRoom[0].levelSelectBckg[8].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[0].levelsForLoad[8], 0, 8, true));
		};
		levelsRoom[0].levelSelectBckg[9].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[0].levelsForLoad[9], 0, 9, true));
		};
		levelsRoom[0].videoAds[0].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(0,0);
		};
		levelsRoom[0].videoAds[0].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[0].videoAds[1].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(0,1);
		};
		levelsRoom[0].videoAds[1].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[0].videoAds[2].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(0,2);
		};
		levelsRoom[0].videoAds[2].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[0].videoAds[3].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(0,3);
		};
		levelsRoom[0].videoAds[3].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[0].videoAds[4].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(0,4);
		};
		levelsRoom[0].videoAds[4].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[0].videoAds[5].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(0,5);
		};
		levelsRoom[0].videoAds[5].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[0].videoAds[6].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(0,6);
		};
		levelsRoom[0].videoAds[6].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[0].videoAds[7].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(0,7);
		};
		levelsRoom[0].videoAds[7].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[0].videoAds[8].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(0,8);
		};
		levelsRoom[0].videoAds[8].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[0].videoAds[9].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(0,9);
		};
		levelsRoom[0].videoAds[9].onTouchDown += onTouchDownInsideButtons;
		//Drugi
		levelsRoom[1].levelSelectBckg[0].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[1].levelsForLoad[0], 1, 0, true));
		};
		levelsRoom[1].levelSelectBckg[1].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[1].levelsForLoad[1], 1, 1, true));
		};
		levelsRoom[1].levelSelectBckg[2].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[1].levelsForLoad[2], 1, 2, true));
		};
		levelsRoom[1].levelSelectBckg[3].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[1].levelsForLoad[3], 1, 3, true));
		};
		levelsRoom[1].levelSelectBckg[4].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[1].levelsForLoad[4], 1, 4, true));
		};
		levelsRoom[1].levelSelectBckg[5].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[1].levelsForLoad[5], 1, 5, true));
		};
		levelsRoom[1].levelSelectBckg[6].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[1].levelsForLoad[6], 1, 6, true));
		};
		levelsRoom[1].levelSelectBckg[7].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[1].levelsForLoad[7], 1, 7, true));
		};
		levelsRoom[1].levelSelectBckg[8].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[1].levelsForLoad[8], 1, 8, true));
		};
		levelsRoom[1].levelSelectBckg[9].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[1].levelsForLoad[9], 1, 9, true));
		};
		levelsRoom[1].videoAds[0].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(1,0);
		};
		levelsRoom[1].videoAds[0].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[1].videoAds[1].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(1,1);
		};
		levelsRoom[1].videoAds[1].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[1].videoAds[2].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(1,2);
		};
		levelsRoom[1].videoAds[2].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[1].videoAds[3].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(1,3);
		};
		levelsRoom[1].videoAds[3].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[1].videoAds[4].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(1,4);
		};
		levelsRoom[1].videoAds[4].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[1].videoAds[5].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(1,5);
		};
		levelsRoom[1].videoAds[5].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[1].videoAds[6].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(1,6);
		};
		levelsRoom[1].videoAds[6].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[1].videoAds[7].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(1,7);
		};
		levelsRoom[1].videoAds[7].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[1].videoAds[8].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(1,8);
		};
		levelsRoom[1].videoAds[8].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[1].videoAds[9].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(1,9);
		};
		levelsRoom[1].videoAds[9].onTouchDown += onTouchDownInsideButtons;
		//Trzeci
		levelsRoom[2].levelSelectBckg[0].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[2].levelsForLoad[0], 2, 0, true));
		};
		levelsRoom[2].levelSelectBckg[1].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[2].levelsForLoad[1], 2, 1, true));
		};
		levelsRoom[2].levelSelectBckg[2].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[2].levelsForLoad[2], 2, 2, true));
		};
		levelsRoom[2].levelSelectBckg[3].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[2].levelsForLoad[3], 2, 3, true));
		};
		levelsRoom[2].levelSelectBckg[4].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[2].levelsForLoad[4], 2, 4, true));
		};
		levelsRoom[2].levelSelectBckg[5].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[2].levelsForLoad[5], 2, 5, true));
		};
		levelsRoom[2].levelSelectBckg[6].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[2].levelsForLoad[6], 2, 6, true));
		};
		levelsRoom[2].levelSelectBckg[7].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[2].levelsForLoad[7], 2, 7, true));
		};
		levelsRoom[2].levelSelectBckg[8].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[2].levelsForLoad[8], 2, 8, true));
		};
		levelsRoom[2].levelSelectBckg[9].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[2].levelsForLoad[9], 2, 9, true));
		};
		levelsRoom[2].videoAds[0].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(2,0);
		};
		levelsRoom[2].videoAds[0].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[2].videoAds[1].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(2,1);
		};
		levelsRoom[2].videoAds[1].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[2].videoAds[2].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(2,2);
		};
		levelsRoom[2].videoAds[2].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[2].videoAds[3].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(2,3);
		};
		levelsRoom[2].videoAds[3].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[2].videoAds[4].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(2,4);
		};
		levelsRoom[2].videoAds[4].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[2].videoAds[5].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(2,5);
		};
		levelsRoom[2].videoAds[5].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[2].videoAds[6].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(2,6);
		};
		levelsRoom[2].videoAds[6].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[2].videoAds[7].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(2,7);
		};
		levelsRoom[2].videoAds[7].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[2].videoAds[8].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(2,8);
		};
		levelsRoom[2].videoAds[8].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[2].videoAds[9].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(2,9);
		};
		levelsRoom[2].videoAds[9].onTouchDown += onTouchDownInsideButtons;
		//Czwarty
		levelsRoom[3].levelSelectBckg[0].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[3].levelsForLoad[0], 3, 0, true));
		};
		levelsRoom[3].levelSelectBckg[1].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[3].levelsForLoad[1], 3, 1, true));
		};
		levelsRoom[3].levelSelectBckg[2].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[3].levelsForLoad[2], 3, 2, true));
		};
		levelsRoom[3].levelSelectBckg[3].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[3].levelsForLoad[3], 3, 3, true));
		};
		levelsRoom[3].levelSelectBckg[4].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[3].levelsForLoad[4], 3, 4, true));
		};
		levelsRoom[3].levelSelectBckg[5].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[3].levelsForLoad[5], 3, 5, true));
		};
		levelsRoom[3].levelSelectBckg[6].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[3].levelsForLoad[6], 3, 6, true));
		};
		levelsRoom[3].levelSelectBckg[7].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel(levelsRoom[3].levelsForLoad[7], 3, 7, true));
		};
		levelsRoom[3].levelSelectBckg[8].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[3].levelsForLoad[8], 3, 8, true));
		};
		levelsRoom[3].levelSelectBckg[9].onTouchUpInside += delegate(UIButton sender) {
			StartCoroutine (LoadLevel (levelsRoom[3].levelsForLoad[9], 3, 9, true));
		};
		levelsRoom[3].videoAds[0].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(3,0);
		};
		levelsRoom[3].videoAds[0].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[3].videoAds[1].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(3,1);
		};
		levelsRoom[3].videoAds[1].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[3].videoAds[2].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(3,2);
		};
		levelsRoom[3].videoAds[2].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[3].videoAds[3].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(3,3);
		};
		levelsRoom[3].videoAds[3].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[3].videoAds[4].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(3,4);
		};
		levelsRoom[3].videoAds[4].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[3].videoAds[5].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(3,5);
		};
		levelsRoom[3].videoAds[5].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[3].videoAds[6].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(3,6);
		};
		levelsRoom[3].videoAds[6].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[3].videoAds[7].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(3,7);
		};
		levelsRoom[3].videoAds[7].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[3].videoAds[8].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(3,8);
		};
		levelsRoom[3].videoAds[8].onTouchDown += onTouchDownInsideButtons;
		levelsRoom[3].videoAds[9].onTouchUpInside += delegate(UIButton sender) {
			PlayUnlockedAds(3,9);
		};
		levelsRoom[3].videoAds[9].onTouchDown += onTouchDownInsideButtons;
	}

	/// <summary>
	/// Stores the slot the ad is for, then shows the rewarded ad after 0.11 s. UnlockFromAds reads
	/// the stored pair later, so only one pending unlock is tracked and a second tap before the
	/// result arrives overwrites it.
	/// </summary>
	private void PlayUnlockedAds(int roomIndex, int levelIndex)
	{
		
		roomIndexUnlock = roomIndex;
		levelIndexUnlock = levelIndex;
		StartCoroutine(playAdsTimeOffset());
	}
	IEnumerator playAdsTimeOffset()
	{
		yield return new WaitForSeconds(0.11f);
		OnlineServices.Instance.ShowRewardedAd();
	}
	/// <summary>
	/// Result handler for the rewarded ad: success unlocks the stored slot and failure clears the
	/// pair to 0,0. Clearing does not unlock room 0 level 0, because only the success branch
	/// unlocks anything.
	/// </summary>
	public void UnlockFromAds(bool success)
	{
		if(success)
		{
			StartCoroutine(UnlockLevel(roomIndexUnlock,levelIndexUnlock));
		}
		else
		{
			roomIndexUnlock = 0;
			levelIndexUnlock = 0;
		}
	}
	/// <summary>
	/// Fades the video-unlock buttons of locked levels in or out and enables or disables them to
	/// match; buttons of unlocked levels are left as they are.
	/// </summary>
	private IEnumerator HideShowUnlickAds(bool show)
	{
		for(int x= 0; x < allRooms; x++)
		{
			for(int i = 0; i < levelsInRoom; i ++)
			{
				if(levelsRoom[x].isLocked[i] == true)
				{
					if(show)
					{
						levelsRoom[x].videoAds[i].disabled = false;
						levelsRoom[x].videoAds[i].alphaTo(0.3f, 1f, Easing.Linear.easeIn);
					}
					else
					{
						levelsRoom[x].videoAds[i].disabled = true;
						levelsRoom[x].videoAds[i].alphaTo(0.3f, 0, Easing.Linear.easeOut);
					}
				}
			}
		}
		yield return null;
	}

	/// <summary>
	/// Rozpoczyna sekwencje odblokowania danego levelu przez reklame
	/// </summary>
	/// <returns>The level to unlock.</returns>
	/// <param name="roomIndex">Room.</param>
	/// <param name="levelIndex">Level.</param>
	private IEnumerator UnlockLevel(int roomIndex, int levelIndex)
	{
		// Sets the flag, fades the lock cover and the video button out over 0.25 s, and waits for
		// that fade to finish, so it ends before LevelsButtonsConfig hides the cover outright.
		// Then it saves through DataForUnlockLevel and clears the pending pair.
		levelsRoom[roomIndex].isLocked[levelIndex] = false;
		levelsRoom[roomIndex].levelSelectBckgLocked[levelIndex].alphaTo(0.25f, 0f, Easing.Linear.easeOut);
		levelsRoom[roomIndex].videoAds[levelIndex].alphaTo(0.25f, 0f, Easing.Linear.easeOut);
		yield return new WaitForSeconds(0.25f);
		StartCoroutine(LevelsButtonsConfig());

		DataForUnlockLevel(roomIndex, levelIndex);
		roomIndexUnlock = 0;
		levelIndexUnlock = 0;
	}
	#endregion

	/// <summary>
	/// auto show give five
	/// </summary>
	private void GiveFiveAutoShow()
	{
		// Opens the rating window by itself only on the second launch, and only if it was never
		// accepted; the main menu button can still open it in any session.
		if(PlayerPrefs.GetInt("giveFiveStatus") == 0 && sessionNumber == 2)
		{
			StartCoroutine(GiveFiveWindowShow(true, 0));
		}
	}
	private void GiveFive()
	{
		// Builds the rating window hidden: a full-screen dim layer, a tall centred strip, and a
		// 400 by 400 holder that parents the panel, the close, rate and not-now buttons, five
		// stars and three text lines. Every child moves with giveFiveHolder, whose final place and
		// gScale are set near the end, after the children are attached.
		giveFiveBckg = spritesAtlas.addSprite("blackDot.png", 0, 0, layers[0]);
		giveFiveBckg.centerize();
		giveFiveBckg.setSize(Screen.width + 100, Screen.height + 100);
		giveFiveBckg.positionCenter();
		giveFiveBckg.alphaTo (0.001f, 0.5f, Easing.Linear.easeIn);
		giveFiveHolder = spritesAtlas.addSprite("blackDot.png", 0, 0, layers[0]);
		giveFiveHolder.centerize();
		giveFiveHolder.setSize(400*UI.scaleFactor, 400*UI.scaleFactor);
		giveFiveHolder.hidden = true;
		giveFiveBckg2 = spritesAtlas.addSprite("levelCompletteBackground.png", 0, 0, layers[0]);
		giveFiveBckg2.centerize();
		giveFiveBckg2.setSize(250*UI.scaleFactor, Screen.height + 100);
		giveFiveBckg2.positionCenter();
		giveFiveBckg2.localScale = new Vector3 (1f * gScale, 1f, 1f);
		giveBckg = spritesAtlas.addSprite ("completted_bckg.png", 0, 0, layers[0]);
		giveBckg.centerize();
		giveBckg.parentUIObject = giveFiveHolder;
		giveBckg.positionCenter();

		closeWindow = UIButton.create(spritesAtlas, "closeWindow.png", "closeWindow.png", 0, 0, layers[0]);
		closeWindow.centerize();
		closeWindow.parentUIObject = giveFiveHolder;
		closeWindow.positionFromTopRight(0f, 0f);
		closeWindow.highlightedTouchOffsets = new UIEdgeOffsets(30);
		closeWindow.onTouchDown += onTouchDownInsideButtons;
		// Close, not-now and escape all call GiveFiveWindowShow(false, 0), which only hides; parm
		// 1 from the rate button also records acceptance and opens the store link.
		closeWindow.onTouchUpInside += delegate (UIButton sender) {StartCoroutine(GiveFiveWindowShow(false, 0));};
		giveFiveButton = UIButton.create(spritesAtlas, "buttonTextBckg.png", "buttonTextBckg.png", 0, 0, layers[0]);
		giveFiveButton.centerize();
		giveFiveButton.parentUIObject = giveFiveHolder;
		giveFiveButton.positionFromBottom(0.13f);
		giveFiveButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		giveFiveButton.onTouchDown += onTouchDownInsideButtons;
		giveFiveButton.onTouchUpInside += delegate (UIButton sender) 
		{StartCoroutine(GiveFiveWindowShow(false, 1));
		};
		
		// The stars are created in a loop but placed by hand: index 0 is the largest (2x) at the
		// middle of an arc, 1 and 3 flank it at 1.4x, and 2 and 4 sit at the ends at 1.2x,
		// mirrored by the sign of the second offset.
		giveFiveStar = new UIStateSprite[5];
		float starOffset = 0f;
		float starRate = 0.2f;
		for(int i = 0; i < giveFiveStar.Length; i ++)
		{
			giveFiveStar[i] = UIStateSprite.create(spritesAtlas, "levelCompletteStar1.png", 0, 0, layers[0]);
			giveFiveStar[i].parentUIObject = giveFiveHolder;
			starOffset += starRate;
		}
		giveFiveStar[4].positionFromCenter(0.05f,-0.32f);
		giveFiveStar[4].localScale = new Vector3(1.2f*gScale,1.2f*gScale,1f);
		giveFiveStar[3].positionFromCenter(-0.18f,-0.26f);
		giveFiveStar[3].localScale = new Vector3(1.4f*gScale,1.4f*gScale,1f);
		giveFiveStar[0].positionFromCenter(-0.3f,0f);
		giveFiveStar[0].localScale = new Vector3(2f*gScale,2f*gScale,1f);
		giveFiveStar[1].positionFromCenter(-0.18f,0.26f);
		giveFiveStar[1].localScale = new Vector3(1.4f*gScale,1.4f*gScale,1f);
		giveFiveStar[2].positionFromCenter(0.05f,0.32f);
		giveFiveStar[2].localScale = new Vector3(1.2f*gScale,1.2f*gScale,1f);
		giveFiveHolder.positionFromTop(0.4f);
		
		noNowButton = UIButton.create(spritesAtlas, "buttonTextBckg.png", "buttonTextBckg.png", 0, 0, layers[0]);
		noNowButton.centerize();
		noNowButton.parentUIObject = giveFiveHolder;
		noNowButton.positionFromBottom(-0.07f);
		noNowButton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		noNowButton.onTouchDown += onTouchDownInsideButtons;
		noNowButton.onTouchUpInside += delegate (UIButton sender) 
		{
			UnityEngine.Debug.Log("NotNow");
			StartCoroutine(GiveFiveWindowShow(false, 0));
		};
		giveFiveFont = new UIText(txtAtlases[lang], txtFonts[lang], txtFonts[lang]+".png");
		// Orange colour shared by the two button labels; the thank-you line is black and 0.7
		// larger.
		Color col = new Color(1f, 0.52f, 0f);
		giveFiveMessage01 = giveFiveFont.addTextInstance(LanguageManager.Instance.giveFiveMessage[lang], 0, 0, warningMessageFontSize, layers[1],col, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		giveFiveMessage01.parentUIObject = giveFiveButton;
		giveFiveMessage01.positionFromCenter(0f, 0f);
		notNowTxt = giveFiveFont.addTextInstance(LanguageManager.Instance.notNow[lang], 0, 0, warningMessageFontSize, layers[1],col, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		notNowTxt.parentUIObject = noNowButton;
		notNowTxt.positionFromCenter(0f, 0f);
		giveFiveMessage02 = giveFiveFont.addTextInstance(LanguageManager.Instance.thank[lang], 0, 0, warningMessageFontSize+0.7f, layers[1],Color.black, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		giveFiveMessage02.parentUIObject = giveBckg;
		giveFiveMessage02.positionFromCenter(-0.02f, 0f);
		giveFiveHolder.positionFromCenter(0f, 0f);
		giveFiveHolder.localScale = new Vector3(1f*gScale,1f*gScale,1f);
		giveFiveBckg2.hidden = true;
		giveBckg.hidden = true;
		giveFiveBckg.hidden = true;
		closeWindow.hidden = true;
		foreach(UISprite star in giveFiveStar){
			star.hidden = true;
		}
		giveFiveButton.hidden = true;
		giveFiveMessage01.hidden = true;	
		giveFiveMessage02.hidden = true;
		noNowButton.hidden = true;
		notNowTxt.hidden = true;

	}
	
	/// <summary>
	/// parm 0- mainMenu, parm1- take five
	/// </summary>
	/// <param name="show">If set to <c>true</c> show.</param>
	/// <param name="parm">Parm.</param>
	private IEnumerator GiveFiveWindowShow(bool show, int parm)
	{
		// Show reveals every part, locks the play button, sets gui to giveFive so escape closes
		// the window, and clears escAction. Hide reverses this and sets gui back to mainMenu. With
		// parm 1 it first stores giveFiveStatus 1, saves PlayerPrefs and opens the link chosen by
		// store.
		if(show)
		{
			giveFiveBckg2.hidden = false;
			giveBckg.hidden = false;
			giveFiveBckg.hidden = false;
			closeWindow.hidden = false;
			foreach(UISprite star in giveFiveStar){
				star.hidden = false;
			}
			giveFiveButton.hidden = false;
			giveFiveMessage01.hidden = false;	
			giveFiveMessage02.hidden = false;
			toLevelSelect.disabled = true;
			noNowButton.hidden = false;
			notNowTxt.hidden = false;
			gui = guiState.giveFive;
			escAction = false;
		}
		else
		{
			giveFiveBckg2.hidden = true;
			giveBckg.hidden = true;
			giveFiveBckg.hidden = true;
			closeWindow.hidden = true;
			foreach(UISprite star in giveFiveStar){
				star.hidden = true;
			}
			giveFiveButton.hidden = true;
			giveFiveMessage01.hidden = true;	
			giveFiveMessage02.hidden = true;
			noNowButton.hidden = true;
			notNowTxt.hidden = true;
			toLevelSelect.disabled = false;
			if(parm == 1)
			{
				PlayerPrefs.SetInt("giveFiveStatus", 1);
				PlayerPrefs.Save();
				Application.OpenURL( rateMeLink [(int) store] );
			}
			gui = guiState.mainMenu;
			escAction = false;
		}
		yield return null;
	}

	/// <summary>
	/// Stores the chosen index under the Language key and reloads the splash scene. This object and
	/// the GUIs object survive scene loads, so they are destroyed here; otherwise the widgets built
	/// with the old language's atlas would remain.
	/// </summary>
	void LanguageSwitch(int langIndex)
	{
		PlayerPrefs.SetInt("Language", langIndex);
		Application.LoadLevel("splashScreen");
		Destroy(guisObj);
		Destroy(this.gameObject);
	}
	#region SettingsLogic
	void Settings()
	{
		// Builds the gear button and its hidden sub-menu (sound and shadow toggles, restore
		// purchase and seven language buttons), all parented to the gear so they move with it,
		// plus a separate sign-in button. soundSettings.hidden also serves as the open/closed flag
		// of the sub-menu.
		settings = UIButton.create(spritesAtlas, "settings.png", "settings.png", 0, 0, layers[0]);
		settings.centerize();
		settings.positionFromTopLeft(0.04f, 0.025f);
		settings.highlightedTouchOffsets = new UIEdgeOffsets(30);
		settings.onTouchDown += onTouchDownInsideButtons;
		settings.onTouchUpInside += delegate (UIButton sender) {
			if(soundSettings.hidden)
			{
				StartCoroutine(SettingsAnimation(true));
				// The sign-in button is hidden while the sub-menu is open and, when the player is
				// not signed in, shown again when it closes.
				if(!Social.localUser.authenticated)
				{
					playServicesLogin.hidden = true;
				}
			}
			else
			{
                StartCoroutine(SettingsAnimation(false));
				if (!Social.localUser.authenticated)
				{
					playServicesLogin.hidden = false;
				}
			}

			
		};
		settings.hidden = true;
		string[] spriteNames = {"unmuteSettings.png","muteSettings.png"};
		soundSettings = UIStateButton.create(spritesAtlas, spriteNames, spriteNames, 0, 0, layers[0]);
		soundSettings.parentUIObject = settings;
		soundSettings.positionFromTop(1.1f);
		soundSettings.highlightedTouchOffsets = new UIEdgeOffsets(30);
		soundSettings.onTouchDown += onTouchDownInsideButtons;
		// Sound preference: 1 means muted (AudioListener paused) and 0 means on. The pause-menu
		// toggle, WinSound and the press sounds read the same key.
		if(PlayerPrefs.HasKey("sound"))
		{
			soundSettings.state = PlayerPrefs.GetInt("sound");
			if(PlayerPrefs.GetInt("sound") == 1)
			{
				AudioListener.pause = true;
			}
			else
			{
				AudioListener.pause = false;
			}
		}
		// The handler takes the toggle's current state as the new setting: state 1 mutes and stops
		// the music, state 0 unmutes and restarts it. Either way the choice is saved at once.
		soundSettings.onTouchUpInside += delegate (UIButton sender) {
			if(soundSettings.state == 1)
			{
				AudioListener.pause = true;
				GetComponent<AudioSource>().Stop();
				PlayerPrefs.SetInt("sound", 1);
			}
			else if(soundSettings.state == 0)
			{
				AudioListener.pause = false;
				PlayerPrefs.SetInt("sound", 0);
				GetComponent<AudioSource>().Play();
			}
			
			PlayerPrefs.Save();
		};
		soundSettings.hidden = true;
		string[] disableShadowName = {"shadowEnabled.png","shadowDisabled.png"};
		disableShadow = UIStateButton.create(spritesAtlas, disableShadowName, disableShadowName, 0, 0, layers[0]);
		disableShadow.parentUIObject = settings;
		disableShadow.positionFromTop(2.2f);
		disableShadow.highlightedTouchOffsets = new UIEdgeOffsets(30);
		disableShadow.onTouchDown += onTouchDownInsideButtons;
		// On first run the shadow preference defaults to 1 and is stored at once; this class only
		// stores the value.
		if(PlayerPrefs.HasKey("shadow"))
		{
			disableShadow.state = PlayerPrefs.GetInt("shadow");
			
		}
		else
		{
			PlayerPrefs.SetInt("shadow", 1);
			PlayerPrefs.Save();
			disableShadow.state = 1;
		}
		UnityEngine.Debug.Log("disabledShadowState "+ disableShadow.state+"PlayerState "+PlayerPrefs.GetInt("shadow"));
		disableShadow.onTouchUpInside += delegate (UIButton sender) {
			if(disableShadow.state == 1)
			{
				PlayerPrefs.SetInt("shadow", 1);
				
			}
			else if(disableShadow.state == 0)
			{
				PlayerPrefs.SetInt("shadow", 0);
			}
			
			PlayerPrefs.Save();
		};
		disableShadow.hidden = true;
		restorePurchase = UIButton.create(spritesAtlas, "restorePurchase.png", "restorePurchase.png", 0, 0, layers[0]);
		restorePurchase.centerize();
		restorePurchase.parentUIObject = settings;
		restorePurchase.positionFromTop(3.3f);
		restorePurchase.highlightedTouchOffsets = new UIEdgeOffsets(30);
		restorePurchase.onTouchDown += onTouchDownInsideButtons;
		restorePurchase.onTouchUpInside += delegate(UIButton sender) {
			OnlineServices.Instance.RestoreTransaction();
		};
		restorePurchase.hidden = true;
		// The language buttons are spaced along the gear parent at offsets 1.1, 2.2 and so on up
		// to 7.7, and each passes its fixed index to LanguageSwitch.
		en = UIButton.create(spritesAtlas, "en.png", "en.png", 0, 0, layers[0]);
		en.centerize();
		en.parentUIObject = settings;
		en.positionFromTopLeft(0.04f, 1.1f);
		en.highlightedTouchOffsets = new UIEdgeOffsets(30);
		en.onTouchDown += onTouchDownInsideButtons;
		en.onTouchUpInside += delegate(UIButton sender) {
			LanguageSwitch(0);
		};
		en.hidden = true;
		
		pl = UIButton.create(spritesAtlas, "pl.png", "pl.png", 0, 0, layers[0]);
		pl.centerize();
		pl.parentUIObject = settings;
		pl.positionFromTopLeft(0.04f, 2.2f);
		pl.highlightedTouchOffsets = new UIEdgeOffsets(30);
		pl.onTouchDown += onTouchDownInsideButtons;
		pl.onTouchUpInside += delegate(UIButton sender) {
			LanguageSwitch(1);
		};
		pl.hidden = true;
		
		de = UIButton.create(spritesAtlas, "de.png", "de.png", 0, 0, layers[0]);
		de.centerize();
		de.parentUIObject = settings;
		de.positionFromTopLeft(0.04f, 3.3f);
		de.highlightedTouchOffsets = new UIEdgeOffsets(30);
		de.onTouchDown += onTouchDownInsideButtons;
		de.onTouchUpInside += delegate(UIButton sender) {
			UnityEngine.Debug.Log("DE");
			LanguageSwitch(2);
		};
		de.hidden = true;
		
		ru = UIButton.create(spritesAtlas, "ru.png", "ru.png", 0, 0, layers[0]);
		ru.centerize();
		ru.parentUIObject = settings;
		ru.positionFromTopLeft(0.04f, 4.4f);
		ru.highlightedTouchOffsets = new UIEdgeOffsets(30);
		ru.onTouchDown += onTouchDownInsideButtons;
		ru.onTouchUpInside += delegate(UIButton sender) {
			UnityEngine.Debug.Log("RU");
			LanguageSwitch(3);
		};
		ru.hidden = true;
		
		fr = UIButton.create(spritesAtlas, "fr.png", "fr.png", 0, 0, layers[0]);
		fr.centerize();
		fr.parentUIObject = settings;
		fr.positionFromTopLeft(0.04f, 5.5f);
		fr.highlightedTouchOffsets = new UIEdgeOffsets(30);
		fr.onTouchDown += onTouchDownInsideButtons;
		fr.onTouchUpInside += delegate(UIButton sender) {
			UnityEngine.Debug.Log("FR");
			LanguageSwitch(4);
		};
		fr.hidden = true;
		
		jp = UIButton.create(spritesAtlas, "jp.png", "jp.png", 0, 0, layers[0]);
		jp.centerize();
		jp.parentUIObject = settings;
		jp.positionFromTopLeft(0.04f, 6.6f);
		jp.highlightedTouchOffsets = new UIEdgeOffsets(30);
		jp.onTouchDown += onTouchDownInsideButtons;
		jp.onTouchUpInside += delegate(UIButton sender) {
			UnityEngine.Debug.Log("JP");
			LanguageSwitch(5);
		};
		jp.hidden = true;
		
		kr = UIButton.create(spritesAtlas, "kr.png", "kr.png", 0, 0, layers[0]);
		kr.centerize();
		kr.parentUIObject = settings;
		kr.positionFromTopLeft(0.04f, 7.7f);
		kr.highlightedTouchOffsets = new UIEdgeOffsets(30);
		kr.onTouchDown += onTouchDownInsideButtons;
		kr.onTouchUpInside += delegate(UIButton sender) {
			UnityEngine.Debug.Log("KR");
			LanguageSwitch(6);
		};
		kr.hidden = true;
		// Scaling the gear last scales every child attached to it above.
		settings.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);
		
		playServicesLogin = UIButton.create(spritesAtlas, "gPlus.png", "gPlus.png", 0, 0, layers[0]);
		playServicesLogin.centerize();
		playServicesLogin.positionFromTopLeft(0.2f, 0.025f);
		playServicesLogin.highlightedTouchOffsets = new UIEdgeOffsets(30);
		playServicesLogin.onTouchDown += onTouchDownInsideButtons;
		// Sign-in locks the play button, then LoginRepet retries authentication.
		playServicesLogin.onTouchUpInside += delegate (UIButton sender) {
			toLevelSelect.disabled = true;
			StartCoroutine(LoginRepet());
		};
		playServicesLogin.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);
		playServicesLogin.hidden = true;
		
	}

	/// <summary>
	/// Tick to new Login connestter loging if login = false
	/// </summary>
	/// <returns>The repet.</returns>
	IEnumerator LoginRepet()
	{
		// Shows the login message, waits 0.5 s, then calls Autentyfication once a second until the
		// player is signed in or leaves the main menu. Afterwards it closes the message when cloud
		// data is off, hides the sign-in button if authenticated, and loads progress either
		// through LoadcloudData or from the local file.
		WarningMessages(1,true);
		yield return new WaitForSeconds(0.5f);
		while(!OnlineServices.Instance.isAuthenticated() && gui == guiState.mainMenu)
		{
			
			OnlineServices.Instance.Autentyfication();
            if (UnityEngine.Debug.isDebugBuild)
            {
                OnlineServices.Instance.consoleMessage = "isAutentyficated " + OnlineServices.Instance.isAuthenticated();
            }
			yield return new WaitForSeconds(1f);
		}
		if(!useCloudData)
		{
			WarningMessages (0, true);
		}
		if(OnlineServices.Instance.isAuthenticated()){
			playServicesLogin.hidden = true;
		}
		if(useCloudData)
		{
			OnlineServices.Instance.LoadcloudData();
		}
		else
		{
			LoadGameData();
		}
	}
	/// <summary>
	/// Puts the main menu into a waiting look: play is dimmed to 0.3 and disabled, and sign-in is
	/// hidden.
	/// </summary>
	public void WaitForLogin()
	{
		toLevelSelect.disabled = true;
		playServicesLogin.hidden = true;
		toLevelSelect.alphaTo(0.5f,0.3f,Easing.Linear.easeOut);
	}
	/// <summary>
	/// Public entry point for the LoadDataFromCloud coroutine.
	/// </summary>
	public void LoadCloudData()
	{
		StartCoroutine(LoadDataFromCloud());
	}
	/// <summary>
	/// Turns the player picture and its mask on or off together, only when usePlayerIcone is set.
	/// </summary>
	private void ShowPlayerIcon(bool show)
	{
		if(usePlayerIcone)
		{
			playerIconSprite.enabled = show;
			maskObj.SetActive(show);
		}
	}

	/// <summary>
	/// Runs only when signed in. It opens the saved game, waits frame by frame while the player is
	/// still signed in and dataIsLoaded is true, then clears the flag. With usePlayerIcone it
	/// builds a centred sprite from the player picture and places the icon and mask at 83% of
	/// screen width and 63% of screen height through UICamera. The mask sits one unit nearer the
	/// camera (depth 8 against 9).
	/// </summary>
	IEnumerator LoadDataFromCloud()
	{
		if(OnlineServices.Instance.isAuthenticated()){
			playServicesLogin.disabled = false;
			playServicesLogin.hidden = true;
			OnlineServices.Instance.OpenSavedGame(false);
			while(OnlineServices.Instance.isAuthenticated() && OnlineServices.Instance.dataIsLoaded) {
				OnlineServices.Instance.consoleMessage = "LoadingData";
				yield return null;
			}
			OnlineServices.Instance.dataIsLoaded = false;
			if(usePlayerIcone)
			{
				Sprite iconsprite = playerIconSprite.sprite;
				// There is no timeout, so this coroutine stays alive until a picture is returned.
				while (playerTexture == null) 
				{ 
					playerTexture = OnlineServices.Instance.GetUserImage();
					yield return null;
				}  
				// Clamp stops edge pixels from wrapping around to the opposite side when the
				// sprite is drawn.
				playerTexture.wrapMode = TextureWrapMode.Clamp;
				playerTexture.filterMode = FilterMode.Bilinear;
				iconsprite = Sprite.Create(playerTexture, new Rect(0 ,0 , playerTexture.width, playerTexture.height), new Vector2(0.5f, 0.5f));
				Vector3 iconPosition = UICamera.ScreenToWorldPoint(new Vector3(Screen.width * 0.83f,Screen.height * 0.63f,9));
				Vector3 iconMaskPosition = UICamera.ScreenToWorldPoint(new Vector3(Screen.width * 0.83f,Screen.height * 0.63f,8));
				playerIconSprite.gameObject.transform.position = iconPosition;
				maskObj.transform.position = iconMaskPosition;
				playerIconSprite.sprite = iconsprite;
				playerIconSprite.transform.localScale = new Vector2(2f*gScale,2f*gScale);
				maskObj.transform.localScale = new Vector2(1.5f*gScale,1.5f*gScale);
				TextMesh username = text3d[0].GetComponent<TextMesh>();
				TextMesh welcome = text3d[1].GetComponent<TextMesh>();
				username.text = OnlineServices.Instance.GetUserName();
			}
			

		}
	}
	public void HideRemoveAds()
	{
		removeADS.hidden = true;
	}
	/// <summary>
	/// show true reveals the main menu corner buttons: the gear and the rating button always,
	/// remove-ads when ads are enabled and purchases are used, and sign-in when not authenticated.
	/// show false hides the gear together with every sub-menu control and the sign-in button.
	/// </summary>
	void HideSettings(bool show)
	{
		if(show)
		{
			settings.hidden = false;
			if(OnlineServices.Instance.adsEnabled && useInAppPurchase){
				removeADS.hidden = false;
			}
			giveFive.hidden = false;
			if(!OnlineServices.Instance.isAuthenticated()){
				playServicesLogin.hidden = false;
			}
		}
		else
		{
			soundSettings.hidden = true;
			disableShadow.hidden = true;
			if(useInAppPurchase){
				restorePurchase.hidden = true;	
			}
			settings.hidden = true;
			playServicesLogin.hidden = true;
			playServicesLogin.hidden = true;
			pl.hidden = true;
			en.hidden = true;
			de.hidden = true;
			kr.hidden = true;
			jp.hidden = true;
			ru.hidden = true;
			fr.hidden = true;
		}
	}
	/// <summary>
	/// Opens or closes the gear sub-menu at once by toggling hidden. The language buttons appear
	/// only with useLangs and restore purchase only with useInAppPurchase, while closing hides all
	/// the language buttons regardless.
	/// </summary>
	private IEnumerator SettingsAnimation(bool show)
	{
		if(show)
		{
			soundSettings.hidden = false;
			disableShadow.hidden = false;
			if(useInAppPurchase){
				restorePurchase.hidden = false;
			}
			if(useLangs){
				pl.hidden = false;
				en.hidden = false;
				de.hidden = false;
				kr.hidden = false;
				jp.hidden = false;
				ru.hidden = false;
				fr.hidden = false;
			}
		}
		else
		{
			soundSettings.hidden = true;
			disableShadow.hidden = true;
			if(useInAppPurchase){
				restorePurchase.hidden = true;	
			}
			pl.hidden = true;
			en.hidden = true;
			de.hidden = true;
			kr.hidden = true;
			jp.hidden = true;
			ru.hidden = true;
			fr.hidden = true;
		}
		yield return null;
	}

	#endregion
	#region ExitConfirm
	/// <summary>
	/// Builds the exit dialog hidden: a near-opaque full-screen layer and a 300 by 50 holder with
	/// yes on the left and no on the right. Yes signs out through OnlineServices and quits; no
	/// calls ExitConfirmation(2). The prompt text comes from the shared warning overlay.
	/// </summary>
	void ExitConfirm()
	{
		exitBckg = spritesAtlas.addSprite("blackDot.png",0,0, layers[1]);
		exitBckg.centerize();
		exitBckg.setSize(Screen.width + 100, Screen.height + 100);
		exitBckg.positionCenter();
		exitBckg.alphaTo (0.01f, 0.9f, Easing.Linear.easeInOut);
		exitHolder =  spritesAtlas.addSprite("blackDot.png",0,0, layers[1]);
		exitHolder.positionFromTop(0.65f);
		exitHolder.setSize(300*UI.scaleFactor, 50*UI.scaleFactor);
		exitHolder.hidden = true;
		exitYes = UIButton.create(spritesAtlas, "yes.png","yes.png", 0,0, layers[2]);
		exitYes.parentUIObject = exitHolder;
		exitYes.positionFromLeft(0f);
		exitYes.highlightedTouchOffsets = new UIEdgeOffsets(30);
		exitYes.onTouchDown += onTouchDownInsideButtons;
		exitYes.onTouchUpInside += delegate (UIButton sender) {
			OnlineServices.Instance.SignOutExitGame();
			Application.Quit ();
		};
		exitNo = UIButton.create(spritesAtlas, "no.png", "no.png",0, 0, layers[2]);
		exitNo.parentUIObject = exitHolder;
		exitNo.positionFromRight(0f);
		exitNo.highlightedTouchOffsets = new UIEdgeOffsets(30);
		exitNo.onTouchDown += onTouchDownInsideButtons;
		exitNo.onTouchUpInside += delegate (UIButton sender) {
			StartCoroutine(ExitConfirmation(2));
		};
		exitBckg.hidden = true;
		exitYes.hidden = true;
		exitNo.hidden = true;
		exitHolder.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);
	}
	#endregion
	#region MainMenu
	/// <summary>
	/// Builds every widget outside settings, exit and rating: the play, remove-ads and rating
	/// buttons, the level grid for all rooms, the room arrows and counter, the level-complete panel
	/// with its stars and share row, the pause and help buttons and the pause menu. Everything is
	/// created hidden and several panels are offset off-screen; ShowStart, started at the end,
	/// shows the main menu one frame later.
	/// </summary>
	void MainMenu()		//Rysowanie menu startowego
	{
		toLevelSelect = UIButton.create(spritesAtlas, "mainMenuButtonPlay.png", "mainMenuButtonPlay.png", 0, 0, layers[0]);
		toLevelSelect.positionFromTop(0.55f);
		toLevelSelect.highlightedTouchOffsets = new UIEdgeOffsets(30);
		toLevelSelect.onTouchDown += onTouchDownInsideButtons;
		toLevelSelect.onTouchUpInside += delegate (UIButton sender) {
			StartCoroutine(MainMenu(false));
			StartCoroutine(LevelSelect(true));
		};
		toLevelSelect.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);
		toLevelSelect.hidden = true;
		// Play starts invisible and disabled; MainMenu(true) fades it in and its completion
		// callback enables it.
		toLevelSelect.alphaTo (0.001f, 0f, Easing.Linear.easeIn);
		toLevelSelect.disabled = true;
		removeADS = UIButton.create(spritesAtlas, "removeADS.png", "removeADS.png",0, 0, layers[0]);
		removeADS.positionFromBottomLeft(0.015f, 0.01f);
		removeADS.centerize();
		removeADS.highlightedTouchOffsets = new UIEdgeOffsets(30);
		removeADS.onTouchDown += onTouchDownInsideButtons;
		removeADS.onTouchUpInside += delegate (UIButton sender) {
			OnlineServices.Instance.MakeTransaction();
		};
		removeADS.hidden = true;
		removeADS.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);

		giveFive = UIButton.create(spritesAtlas, "giveFive.png", "giveFive.png",0, 0, layers[0]);
		giveFive.centerize();
		giveFive.positionFromBottomRight(0.015f, 0.01f);
		giveFive.highlightedTouchOffsets = new UIEdgeOffsets(30);
		giveFive.onTouchDown += onTouchDownInsideButtons;
		giveFive.onTouchUpInside += delegate (UIButton sender) {
			StartCoroutine(GiveFiveWindowShow(true, 0));
		};
		giveFive.hidden = true;
		giveFive.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);
		toMainMenu = UIButton.create(spritesAtlas, "goToMainMenu.png", "goToMainMenu.png",0, 0, layers[0]);
		toMainMenu.positionFromTopLeft(0.03f, 0.02f);
		toMainMenu.highlightedTouchOffsets = new UIEdgeOffsets(30);
		toMainMenu.onTouchDown += onTouchDownInsideButtons;
		toMainMenu.onTouchUpInside += delegate (UIButton sender) {
			StartCoroutine(MainMenu(true));
			StartCoroutine(LevelSelect(false));
		};
		toMainMenu.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);
		toMainMenu.hidden = true;
		
		roomProgress = spritesAtlas.addSprite("roomProgress.png", 0, 0, layers[0]);
		roomProgress.centerize();
		roomProgress.positionFromTopRight(0.03f, 0.02f);
		roomProgress.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);
		roomProgress.hidden = true;
		roomProgressFont = new UIText(txtAtlases[lang], txtFonts[lang], txtFonts[lang]+".png");
		roomProgressMsg = roomProgressFont.addTextInstance("00", 0, 0, roomProgressFontSize, layers[1],new Color(0f, 0f, 0f), UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		roomProgressMsg.parentUIObject = roomProgress;
		roomProgressMsg.positionFromCenter(0f, 0f);
		roomProgressMsg.hidden = true;
		//levelHolders
		levelsHolder = spritesAtlas.addSprite("blackDot.png",0,0, layers[0]);
		levelsHolder.centerize();
		levelsHolder.positionCenter();
		levelsHolder.setSize(620*UI.scaleFactor, 280*UI.scaleFactor);
		levelsHolder.localScale = new Vector3 (1f * gScale, 1f * gScale, 1f);
		levelsHolder.hidden = true;
		
		//pętla wczytująca przyciski
		
		float offset = 0f;
		// Level grid: one holder per room, placed by positionFromCenter(0, x), so each room is
		// offset one step further than the last and only room 0 sits at the centre.
		// LevelSelectSlider moves all the holders together.
		levelsRoom = new Rooms[allRooms];
		
		int id = 0;
		for(int x= 0; x < allRooms; x++)
		{
			levelsRoom[x] = new Rooms();
			// levelHolder gets allRooms slots, but each room fills only its own index x.
			levelsRoom[x].levelHolder = new UISprite[allRooms];
			levelsRoom[x].levelSelectBckg = new UIButton[levelsInRoom];
			levelsRoom[x].levelSelectBckgLocked = new UIButton[levelsInRoom];
			levelsRoom[x].videoAds = new UIButton[levelsInRoom]; 
			levelsRoom[x].levelDigit = new UISprite[levelsInRoom];
			levelsRoom[x].levelStar = new UIStateSprite[levelsInRoom];
			levelsRoom[x].levelsForLoad = new int[levelsInRoom];
			levelsRoom[x].isLocked = new bool[levelsInRoom];
			levelsRoom[x].stars = new int[levelsInRoom];
			levelsRoom[x].levelHolder[x] = spritesAtlas.addSprite("blackDot.png", 0, 0, layers[0]);
			levelsRoom[x].levelHolder[x].setSize(670*UI.scaleFactor, 300*UI.scaleFactor);
			levelsRoom[x].levelHolder[x].hidden = true;
			levelsRoom[x].levelHolder[x].positionFromCenter(0f, x);
			offset = 0f;
			for(int i = 0; i < levelsInRoom; i ++)
			{
				
				
				// Scene number for this slot: the start index plus a counter that keeps running
				// across rooms, so the slots are numbered 5 to 44.
				int levelForLoad = levelsForLoadStartIndex + id;
				levelsRoom[x].levelSelectBckg[i] = UIButton.create(spritesAtlas, "levelSelectUnlocked.png", "levelSelectUnlocked.png",0, 0, layers[0]);
				levelsRoom[x].levelSelectBckg[i].highlightedTouchOffsets = new UIEdgeOffsets(30);
				levelsRoom[x].levelsForLoad[i] = levelForLoad;
				id++;
				// Every slot starts locked with 0 stars; LoadGameData and LevelsButtonsConfig
				// apply saved progress later.
				levelsRoom[x].isLocked[i] = true;//set default data
				levelsRoom[x].levelSelectBckg[i].disabled = true;
				//cyfra na przycisku
				levelsRoom[x].levelDigit[i] = spritesAtlas.addSprite("level_select_digits"+(i+1)+".png", 0, 0, layers[0]);
				levelsRoom[x].levelDigit[i].centerize();
				levelsRoom[x].levelDigit[i].parentUIObject = levelsRoom[x].levelHolder[x];
				//Rating
				levelsRoom[x].stars[i] = 0;
				levelsRoom[x].levelStar[i] = UIStateSprite.create(spritesAtlas, levelStarRatingState, 0, 0, layers[0]);
				levelsRoom[x].levelStar[i].parentUIObject = levelsRoom[x].levelHolder[x];
				levelsRoom[x].levelStar[i].hidden = true;
				levelsRoom[x].levelSelectBckg[i].parentUIObject = levelsRoom[x].levelHolder[x];
				levelsRoom[x].levelSelectBckgLocked[i] = UIButton.create(spritesAtlas, "levelSelectLocked.png", "levelSelectLocked.png",0, 0, layers[0]);
				levelsRoom[x].levelSelectBckgLocked[i].centerize();
				levelsRoom[x].levelSelectBckgLocked[i].parentUIObject = levelsRoom[x].levelHolder[x];
				levelsRoom[x].levelSelectBckgLocked[i].hidden = false;
				
				levelsRoom[x].videoAds[i] = UIButton.create(spritesAtlas, "unlockLevel.png","unlockLevel.png",0,0, layers[0]);
				levelsRoom[x].videoAds[i].centerize();
				levelsRoom[x].videoAds[i].parentUIObject = levelsRoom[x].levelHolder[x];
				// Video buttons start tilted 25 degrees; VideoAdsButtonAnimation later swings them
				// to 35 and back.
				levelsRoom[x].videoAds[i].eulerAnglesTo(0.001f, new Vector3(0f, 0f, 25f), Easing.Linear.easeInOut);
				levelsRoom[x].videoAds[i].hidden = false;
				// Two rows of five: slots 0-4 are placed from the top-left and slots 5-9 from the
				// bottom-left, each 0.20 further along. The offset resets after slot 4, so the
				// bottom row starts again at 0. Example: slot 3 and slot 8 both sit at 0.60, one
				// in each row.
				if(i > 4)
				{
					levelsRoom[x].levelSelectBckg[i].positionFromBottomLeft(0f, offset);
					levelsRoom[x].levelSelectBckgLocked[i].positionFromBottomLeft(0f,offset);
					levelsRoom[x].videoAds[i].positionFromBottomLeft(0f, offset+0.1f);
					levelsRoom[x].levelDigit[i].positionFromBottomLeft(0.1f, offset+0.07f);
					levelsRoom[x].levelStar[i].positionFromBottomLeft(-0.035f, offset);
				}
				else
				{
					levelsRoom[x].levelSelectBckg[i].positionFromTopLeft(0f, offset);
					levelsRoom[x].levelSelectBckgLocked[i].positionFromTopLeft(0f,offset);
					levelsRoom[x].videoAds[i].positionFromTopLeft(0.22f, offset+0.1f);
					levelsRoom[x].levelDigit[i].positionFromTopLeft(0.1f, offset+0.07f);
					levelsRoom[x].levelStar[i].positionFromTopLeft(0.27f, offset);
				}
				
				offset += 0.20f;
				if(i == 4)
				{
					offset = 0f;
				}
				levelsRoom[x].levelSelectBckg[i].hidden = true;
				levelsRoom[x].levelSelectBckgLocked[i].hidden = true;
				levelsRoom[x].videoAds[i].hidden = true;
				levelsRoom[x].levelDigit[i].hidden = true;
				levelsRoom[x].levelStar[i].hidden = true;
			}
			// A new UIText is created for each room over the same atlas and font; roomTitleFont
			// keeps only the last one.
			roomTitleFont = new UIText(txtAtlases[lang], txtFonts[lang], txtFonts[lang]+".png");
			levelsRoom[x].title = roomTitleFont.addTextInstance(LanguageManager.Instance.roomsNames[x], 0, 0, roomTitleFontSize, layers[0],Color.black, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
			levelsRoom[x].title.parentUIObject = levelsRoom[x].levelHolder[x];
			levelsRoom[x].title.positionFromTop(-0.25f);
			levelsRoom[x].title.hidden = true;
			
			levelsRoom[x].levelHolder[x].localScale = new Vector3 (1f*gScale, 1f*gScale, 1f);
		}
		// The main menu background starts transparent; MainMenu(true) fades it up to 1.
		mainMenuBackground.color = new Color(mainMenuBackground.color.r, mainMenuBackground.color.g, mainMenuBackground.color.b, 0f);
		
		LevelsSelectButtonsConfig();
		// The counter holder is 30 units wide per room, and each dot sits 1/allRooms further
		// along: 0, 0.25, 0.5 and 0.75 for four rooms.
		float roomsCounterWidth = 30 * allRooms;
		roomsCounterHolder =spritesAtlas.addSprite("blackDot.png", 0, 0, layers[0]);
		roomsCounterHolder.setSize(roomsCounterWidth*UI.scaleFactor, 50*UI.scaleFactor);
		roomsCounterHolder.positionFromBottom(0.17f);
		roomsCounterHolder.hidden = true;
		roomsCounter = new UIStateSprite[allRooms];
		float counterOffset = 0f;
		float counterStep = 1f / allRooms;
		for(int i = 0; i < allRooms; i++)
		{
			roomsCounter[i] = UIStateSprite.create(spritesAtlas,roomsCounterImages, 0, 0, layers[0]);
			roomsCounter[i].parentUIObject = roomsCounterHolder;
			roomsCounter[i].positionFromLeft(0f+counterOffset);
			roomsCounter[i].hidden = true;
			counterOffset +=  counterStep;
		}
		roomsCounter[0].state = 1;
		roomsCounterHolder.localScale = new Vector3(1f*gScale, 1f*gScale, 1f);
		
		nextRoom = UIButton.create(spritesAtlas, "nextRoom.png", "nextRoom.png",0, 0, layers[0]);
		nextRoom.positionFromRight(0.03f);
		nextRoom.highlightedTouchOffsets = new UIEdgeOffsets(30);
		nextRoom.onTouchDown += onTouchDownInsideButtons;
		// Crossfade to the next room. The overlay renderer takes the current room's picture and
		// becomes opaque in one frame, the holders slide, actualRoom advances, and the counter and
		// badge update. Then the base renderer gets the new room's picture and the overlay fades
		// out over 0.5 s. Nothing happens on the last room.
		nextRoom.onTouchUpInside += delegate (UIButton sender) {
			if(actualRoom < allRooms -1 )
			{
				if(actualRoom < allRooms - 1)
				{
					levelSelectBackground1.sprite = roomsSelectBackgrounds[actualRoom];
				}
				StartCoroutine(FadeScreen(levelSelectBackground1, 0.0001f, 1f));
				StartCoroutine(LevelSelectSlider(false));
				actualRoom ++;
				StartCoroutine(RoomsProgress());
				foreach(UIStateSprite counter in roomsCounter){
					counter.state = 0;
				}
				roomsCounter[actualRoom].state = 1;
				
				levelSelectBackground.sprite = roomsSelectBackgrounds[actualRoom];
				StartCoroutine(FadeScreen(levelSelectBackground1, 0.5f, 0f));
				ResizeSpriteToScreen(backgroundsObjects[2]);
				ResizeSpriteToScreen(backgroundsObjects[3]);
			}
		};
		nextRoom.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);
		nextRoom.hidden = true;
		
		previousRoom = UIButton.create(spritesAtlas, "previousRoom.png", "previousRoom.png",0, 0, layers[0]);
		previousRoom.positionFromLeft(0.03f);
		previousRoom.highlightedTouchOffsets = new UIEdgeOffsets(30);
		previousRoom.onTouchDown += onTouchDownInsideButtons;
		// Mirror of the next-room handler, moving one room back; it is blocked on room 0.
		previousRoom.onTouchUpInside += delegate (UIButton sender) {
			if(actualRoom > 0)
			{
				if(actualRoom < allRooms + 1)
				{
					levelSelectBackground1.sprite = roomsSelectBackgrounds[actualRoom];
				}
				StartCoroutine(FadeScreen(levelSelectBackground1, 0.0001f, 1f));
				StartCoroutine(LevelSelectSlider(true));
				actualRoom --;
				
				StartCoroutine(RoomsProgress());
				foreach(UIStateSprite counter in roomsCounter){
					counter.state = 0;
				}
				roomsCounter[actualRoom].state = 1;
				levelSelectBackground.sprite = roomsSelectBackgrounds[actualRoom];
				StartCoroutine(FadeScreen(levelSelectBackground1, 0.5f, 0f));
				ResizeSpriteToScreen(backgroundsObjects[2]);
				ResizeSpriteToScreen(backgroundsObjects[3]);
			}
		};
		previousRoom.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);
		previousRoom.hidden = true;
		
		UnityEngine.Debug.Log("levelSelectCreated");
		
		//levelCompletted;
		levelComplettedFadingBckg = spritesAtlas.addSprite("blackDot.png",0,0, layers[0]);
		levelComplettedFadingBckg.centerize();
		levelComplettedFadingBckg.setSize(Screen.width + 100, Screen.height + 100);
		levelComplettedFadingBckg.positionCenter();
		levelComplettedFadingBckg.alphaTo (0.01f, 0f, Easing.Linear.easeInOut);
		levelComplettedFadingBckg.hidden = true;
		levelCompletedBckg = spritesAtlas.addSprite("levelCompletteBackground.png",0,0, layers[1]);
		levelCompletedBckg.centerize();
		levelCompletedBckg.setSize(226*UI.scaleFactor, 900*UI.scaleFactor);
		levelCompletedBckg.positionCenter();
		levelCompletedBckg.hidden = true;
		
		markerChecktHolder = spritesAtlas.addSprite("blackDot.png",0,0,layers[2]);
		markerChecktHolder.centerize();
		markerChecktHolder.setSize(150*UI.scaleFactor,150*UI.scaleFactor);
		markerChecktHolder.positionCenter();
		markerChecktHolder.hidden = true;
		markerCheckt = spritesAtlas.addSprite("completted_bckg.png",0,0,layers[2]);
		markerCheckt.centerize();
		markerCheckt.parentUIObject = markerChecktHolder;
		
		markerCheckt.positionCenter();
		markerCheckt.alphaTo (0.01f, 0f, Easing.Linear.easeIn);
		markerCheckt.hidden = true;
		cleverBoy = spritesAtlas.addSprite("cleverBoy.png",0,0,layers[2]);
		cleverBoy.centerize();
		cleverBoy.parentUIObject = markerChecktHolder;
		
		cleverBoy.positionFromCenter(-0.4f,0f);
		cleverBoy.alphaTo (0.01f, 0f, Easing.Linear.easeIn);
		cleverBoy.hidden = true;
		// Four large corner stars at indices 0-3, then three smaller rotated stars per corner at
		// 4-15 (4-6 top-right, 7-9 top-left, 10-12 bottom-left, 13-15 bottom-right). All are faded
		// to 0 and hidden until LevelMarkChecktAnimation shows them.
		cornerStars = new UISprite[16];
		cornerStars[0] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[0].centerize();
		cornerStars[0].positionFromTopRight(0.025f, 0.025f);
		cornerStars[0].eulerAnglesTo(0.01f, new Vector3(0f, 0f, 20f), Easing.Linear.easeIn);
		cornerStars[0].localScale = new Vector3(1f*gScale,1f*gScale,1f);
		cornerStars[4] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[4].centerize();
		cornerStars[4].positionFromTopRight(0.11f, 0.13f);
		cornerStars[4].eulerAnglesTo(0.01f, new Vector3(0f, 0f, 30f), Easing.Linear.easeIn);
		cornerStars[4].localScale = new Vector3(0.65f*gScale,0.65f*gScale,1f);
		cornerStars[5] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[5].centerize();
		cornerStars[5].positionFromTopRight(0.02f, 0.15f);
		cornerStars[5].eulerAnglesTo(0.01f, new Vector3(0f, 0f, 25f), Easing.Linear.easeIn);
		cornerStars[5].localScale = new Vector3(0.45f*gScale,0.45f*gScale,1f);
		cornerStars[6] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[6].centerize();
		cornerStars[6].positionFromTopRight(0.25f, 0.05f);
		cornerStars[6].eulerAnglesTo(0.01f, new Vector3(0f, 0f, 15f), Easing.Linear.easeIn);
		cornerStars[6].localScale = new Vector3(0.4f*gScale,0.4f*gScale,1f);
		
		cornerStars[1] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[1].centerize();
		cornerStars[1].positionFromTopLeft(0.025f, 0.025f);
		cornerStars[1].localScale = new Vector3(1f*gScale,1f*gScale,1f);
		cornerStars[7] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[7].centerize();
		cornerStars[7].positionFromTopLeft(0.11f, 0.13f);
		cornerStars[7].eulerAnglesTo(0.01f, new Vector3(0f, 0f, 28f), Easing.Linear.easeIn);
		cornerStars[7].localScale = new Vector3(0.65f*gScale,0.65f*gScale,1f);
		cornerStars[8] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[8].centerize();
		cornerStars[8].positionFromTopLeft(0.02f, 0.15f);
		cornerStars[8].eulerAnglesTo(0.01f, new Vector3(0f, 0f, 33f), Easing.Linear.easeIn);
		cornerStars[8].localScale = new Vector3(0.455f*gScale,0.455f*gScale,1f);
		cornerStars[9] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[9].centerize();
		cornerStars[9].positionFromTopLeft(0.25f, 0.05f);
		cornerStars[9].eulerAnglesTo(0.01f, new Vector3(0f, 0f, 22f), Easing.Linear.easeIn);
		cornerStars[9].localScale = new Vector3(0.41f*gScale,0.41f*gScale,1f);
		
		cornerStars[2] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[2].centerize();
		cornerStars[2].positionFromBottomLeft(0.025f, 0.025f);
		cornerStars[2].localScale = new Vector3(1f*gScale,1f*gScale,1f);
		cornerStars[10] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[10].centerize();
		cornerStars[10].positionFromBottomLeft(0.11f, 0.13f);
		cornerStars[10].eulerAnglesTo(0.01f, new Vector3(0f, 0f, 50f), Easing.Linear.easeIn);
		cornerStars[10].localScale = new Vector3(0.66f*gScale,0.66f*gScale,1f);
		cornerStars[11] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[11].centerize();
		cornerStars[11].positionFromBottomLeft(0.02f, 0.15f);
		cornerStars[11].eulerAnglesTo(0.01f, new Vector3(0f, 0f, 47f), Easing.Linear.easeIn);
		cornerStars[11].localScale = new Vector3(0.43f*gScale,0.43f*gScale,1f);
		cornerStars[12] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[12].centerize();
		cornerStars[12].positionFromBottomLeft(0.25f, 0.05f);
		cornerStars[12].eulerAnglesTo(0.01f, new Vector3(0f, 0f, 60f), Easing.Linear.easeIn);
		cornerStars[12].localScale = new Vector3(0.39f*gScale,0.39f*gScale,1f);
		
		cornerStars[3] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[3].centerize();
		cornerStars[3].positionFromBottomRight(0.025f, 0.025f);
		cornerStars[3].localScale = new Vector3(1f*gScale,1f*gScale,1f);
		cornerStars[13] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[13].centerize();
		cornerStars[13].positionFromBottomRight(0.11f, 0.13f);
		cornerStars[13].eulerAnglesTo(0.01f, new Vector3(0f, 0f, 63f), Easing.Linear.easeIn);
		cornerStars[13].localScale = new Vector3(0.65f*gScale,0.65f*gScale,1f);
		cornerStars[14] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[14].centerize();
		cornerStars[14].positionFromBottomRight(0.02f, 0.15f);
		cornerStars[14].eulerAnglesTo(0.01f, new Vector3(0f, 0f, 70f), Easing.Linear.easeIn);
		cornerStars[14].localScale = new Vector3(0.43f*gScale,0.43f*gScale,1f);
		cornerStars[15] = spritesAtlas.addSprite("starMedium.png",0,0,layers[2]);
		cornerStars[15].centerize();
		cornerStars[15].positionFromBottomRight(0.25f, 0.05f);
		cornerStars[15].eulerAnglesTo(0.01f, new Vector3(0f, 0f, 65f), Easing.Linear.easeIn);
		cornerStars[15].localScale = new Vector3(0.41f*gScale,0.41f*gScale,1f);
		
		
		foreach(UISprite star in cornerStars)
		{
			star.alphaTo(0.01f, 0f, Easing.Linear.easeIn);
			star.hidden = true;
		}
		
		// Fifteen sparkles around the badge holder, filled out of index order; the hide loop below
		// and LevelMarkChecktAnimation need all 15 slots set.
		checktStars = new UISprite[15];
		checktStars[0] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[0].centerize();
		checktStars[0].parentUIObject = markerChecktHolder;
		checktStars[0].positionFromTopLeft(-0.2f,-0.9f);
		checktStars[0].alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		checktStars[14] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[14].centerize();
		checktStars[14].parentUIObject = markerChecktHolder;
		checktStars[14].positionFromTopLeft(0.25f,-0.96f);
		checktStars[14].localScale = new Vector3(0.7f,0.7f,0.7f);
		checktStars[14].alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		checktStars[2] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[2].centerize();
		checktStars[2].parentUIObject = markerChecktHolder;
		checktStars[2].positionFromBottomLeft(-0.18f,-0.9f);
		checktStars[2].alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		checktStars[3] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[3].centerize();
		checktStars[3].parentUIObject = markerChecktHolder;
		checktStars[3].positionFromBottomLeft(0.48f,-1.3f);
		checktStars[3].localScale = new Vector3(0.8f,0.8f,0.8f);
		checktStars[3].alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		checktStars[4] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[4].centerize();
		checktStars[4].parentUIObject = markerChecktHolder;
		checktStars[4].positionFromBottomRight(-0.18f,-0.7f);
		checktStars[5] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[5].centerize();
		checktStars[5].parentUIObject = markerChecktHolder;
		checktStars[5].positionFromTopRight(0.27f,-1f);
		checktStars[5].alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		
		checktStars[13] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[13].centerize();
		checktStars[13].parentUIObject = markerChecktHolder;
		checktStars[13].positionFromTopRight(-0.2f,-0.9f);
		checktStars[13].localScale = new Vector3(0.9f,0.9f,0.9f);
		checktStars[13].alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		checktStars[7] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[7].centerize();
		checktStars[7].parentUIObject = markerChecktHolder;
		checktStars[7].positionFromTopRight(-0.35f,-0.6f);
		checktStars[7].alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		
		checktStars[8] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[8].centerize();
		checktStars[8].parentUIObject = markerChecktHolder;
		checktStars[8].positionFromBottomRight(0.05f,-0.23f);
		checktStars[8].localScale = new Vector3(0.75f,0.75f,1f);
		checktStars[8].alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		checktStars[12] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[12].centerize();
		checktStars[12].parentUIObject = markerChecktHolder;
		checktStars[12].positionFromTopRight(-0.6f,-0.33f);
		checktStars[12].localScale = new Vector3(0.55f,0.55f,1f);
		checktStars[12].alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		checktStars[10] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[10].centerize();
		checktStars[10].parentUIObject = markerChecktHolder;
		checktStars[10].positionFromTopRight(-1f,-0.55f);
		checktStars[10].localScale = new Vector3(0.9f,0.9f,1f);
		checktStars[10].alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		checktStars[11] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[11].centerize();
		checktStars[11].parentUIObject = markerChecktHolder;
		checktStars[11].positionFromTopLeft(-1f,-0.55f);
		checktStars[11].localScale = new Vector3(0.8f,0.8f,1f);
		checktStars[11].alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		checktStars[9] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[9].centerize();
		checktStars[9].parentUIObject = markerChecktHolder;
		checktStars[9].positionFromTopLeft(-0.75f,-0.25f);
		checktStars[9].alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		checktStars[6] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[6].centerize();
		checktStars[6].parentUIObject = markerChecktHolder;
		checktStars[6].positionFromTopLeft(-0.65f,-0.45f);
		checktStars[6].localScale = new Vector3(0.7f,0.7f,1f);
		checktStars[6].alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		checktStars[1] = spritesAtlas.addSprite("marker_star.png",0,0,layers[2]);
		checktStars[1].centerize();
		checktStars[1].parentUIObject = markerChecktHolder;
		checktStars[1].positionFromBottomRight(0.1f,-1.23f);
		checktStars[1].localScale = new Vector3(0.75f,0.75f,1f);
		checktStars[1].alphaTo(0.01f, 0f, Easing.Linear.easeIn);
		
		
		for(int x = 0; x < checktStars.Length; x++)
		{
			
			checktStars[x].hidden = true;
			
		}
		
		
		levelComplettedFont = new UIText(txtAtlases[lang], txtFonts[lang], txtFonts[lang]+".png");
		Color col = new Color(0.2f, 0.2f, 0.2f);
		levelCompletedTxt = levelComplettedFont.addTextInstance (LanguageManager.Instance.levelCompleted[lang], 0, 0, levelComplettedFontSize, layers[4],col, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		levelCompletedTxt.parentUIObject = markerChecktHolder;
		levelCompletedTxt.positionFromCenter(0.98f, 0f);
		levelCompletedTxt.hidden = true;
		// poziom ukończony bez gwiazd
		levelCompletedZeroTxt = levelComplettedFont.addTextInstance (LanguageManager.Instance.levelCompletedZeroStars[lang], 0, 0, levelComplettedFontSize / 1.5f, layers[4],col, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		levelCompletedZeroTxt.parentUIObject = markerChecktHolder;
		levelCompletedZeroTxt.positionFromCenter(0.975f, 0f);
		levelCompletedZeroTxt.hidden = true;
		levelCompleted2Txt = levelComplettedFont.addTextInstance(LanguageManager.Instance.levelCompleted2[lang], 0, 0, levelComplettedFontSize, layers[4],col, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		levelCompleted2Txt.parentUIObject = markerChecktHolder;
		levelCompleted2Txt.positionFromCenter(0.98f, 0f);
		levelCompleted2Txt.hidden = true;
		
		
		markerChecktHolder.localScale = new Vector3(1f*gScale, 1f*gScale, 1f);
		// The holder starts at 0.1 scale so LevelMarkChecktAnimation can bounce it up to full
		// size.
		markerChecktHolder.scaleTo (0.01f, new Vector3(0.1f * gScale, 0.1f * gScale,1f), Easing.Linear.easeOut);
		// The text is fixed when built, from actualRoomIndex and actualLevelIndex as they are at
		// that moment.
		string levelComplettedInfoTxt = LanguageManager.Instance.roomsNames[actualRoomIndex]+"\n          "+LanguageManager.Instance.challenge[lang]+": "+(actualLevelIndex+1);
		UnityEngine.Debug.Log(color);
		Color levelCompletedInfoColor = new Color(0.75f, 0.75f, 0.75f);
		roomLevelInfoTxt = levelComplettedFont.addTextInstance(levelComplettedInfoTxt, 0, 0, levelComplettedFontSize / 1.5f, layers[4],levelCompletedInfoColor, UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		roomLevelInfoTxt.positionFromCenter(-0.42f, -0.4f);
		roomLevelInfoTxt.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);
		roomLevelInfoTxt.hidden = true;
		
		// Three result stars on the backing strip (left, centre and right), all starting
		// invisible.
		complettedStars = new UIStateSprite[3];
		for(int i = 0; i < complettedStars.Length; i ++)
		{
			complettedStars[i] = UIStateSprite.create(spritesAtlas, complettedStarsImages, 0, 0, layers[2]);
			complettedStars[i].parentUIObject = levelCompletedBckg;
			if(i == 0){
				complettedStars[i].positionFromTopLeft(0.41f, -0.6f);
			}
			if(i == 1)
			{
				complettedStars[i].positionFromTop(0.21f);
			}
			if(i == 2)
			{
				complettedStars[i].positionFromTopRight(0.41f, -0.6f);
			}
			complettedStars[i].alphaTo(0.001f, 0f, Easing.Linear.easeIn);
			complettedStars[i].hidden = true;
		}
		
		exitToMainMenu = UIButton.create(spritesAtlas, "levelComplettedMainMenu.png","levelComplettedMainMenu.png", 0, 0, layers[3]);
		exitToMainMenu.parentUIObject = levelCompletedBckg;
		exitToMainMenu.positionFromTopLeft(0.6f, -0.3f);
		exitToMainMenu.highlightedTouchOffsets = new UIEdgeOffsets(30);
		exitToMainMenu.onTouchDown += onTouchDownInsideButtons;
		// Back to menu: hides the badge and runs LevelCompletted with parm 2, which destroys this
		// object and reloads the MainMenu scene when guiManager is set.
		exitToMainMenu.onTouchUpInside += delegate (UIButton sender) {
			StartCoroutine(LevelMarkChecktAnimation(false));
			StartCoroutine (LevelCompletted (false, 2, 0));
		};
		exitToMainMenu.hidden = true;
		
		restartLevel = UIButton.create(spritesAtlas, "levelComplettedRestart.png","levelComplettedRestart.png", 0, 0, layers[3]);
		restartLevel.parentUIObject = levelCompletedBckg;
		restartLevel.positionFromTop(0.6f);
		restartLevel.highlightedTouchOffsets = new UIEdgeOffsets(30);
		restartLevel.onTouchDown += onTouchDownInsideButtons;
		restartLevel.onTouchUpInside += delegate (UIButton sender) {
			// Ad roll on restart: a 20% chance of any ad, split 25/75, so about 5% of restarts
			// call ShowInitInterstitialAD and about 15% call ShowFullScreenADS.
			if(UnityEngine.Random.value < 0.2f)
			{
				if(UnityEngine.Random.value < 0.25f)
				{
					OnlineServices.Instance.ShowInitInterstitialAD();
				}
				else
				{
					OnlineServices.Instance.ShowFullScreenADS();
				}
			}
			StartCoroutine(LevelCompletted(false, 1, 0));

		};
		restartLevel.hidden = true;
		
		nextLevel = UIButton.create(spritesAtlas, "levelComplettedNextLevel.png","levelComplettedNextLevel.png", 0, 0, layers[3]);
		nextLevel.parentUIObject = levelCompletedBckg;
		nextLevel.positionFromTopRight(0.6f, -0.3f);
		nextLevel.highlightedTouchOffsets = new UIEdgeOffsets(30);
		nextLevel.onTouchDown += onTouchDownInsideButtons;
		nextLevel.onTouchUpInside += delegate (UIButton sender) {
			StartCoroutine(LevelMarkChecktAnimation(false));
			StartCoroutine (NextLevel ());
			// Moves the pause button right by hOffset almost instantly (0.001 s).
			pause.positionTo (0.001f, new Vector3(pause.position.x + hOffset, pause.position.y, pause.position.z), Easing.Linear.easeInOut);
		};
		nextLevel.hidden = true;
		
		
		shareHolder = spritesAtlas.addSprite ("shareTwitter.png", 0, 0, layers [2]);
		shareHolder.centerize ();
		shareHolder.positionFromCenter (0f, -0.4f);
		shareHolder.hidden = true;
		shareTwitter = UIButton.create(spritesAtlas, "shareTwitter.png", "shareTwitter.png",0, 0, layers[3]);
		shareTwitter.parentUIObject = shareHolder;
		shareTwitter.positionFromCenter(0.7f, 0f);
		shareTwitter.highlightedTouchOffsets = new UIEdgeOffsets(30);
		shareTwitter.onTouchDown += onTouchDownInsideButtons;
		shareTwitter.onTouchUpInside += delegate (UIButton sender) 
		{ 
			OnlineServices.Instance.PostMessage(true);
		};
		shareFacebook = UIButton.create(spritesAtlas, "shareFacebook.png", "shareFacebook.png", 0, 0, layers[3]);
		shareFacebook.parentUIObject = shareHolder;
		shareFacebook.positionFromCenter(-0.7f, 0f);
		shareFacebook.highlightedTouchOffsets = new UIEdgeOffsets(30);
		shareFacebook.onTouchDown += onTouchDownInsideButtons;
		shareFacebook.onTouchUpInside += delegate (UIButton sender) 
		{ 
			OnlineServices.Instance.PostMessage(false);
		};
		shareHolder.localScale = new Vector3(1f*gScale,1f*gScale,1f);
		// The share row starts hOffset to the left and slides in when the result panel opens.
		shareHolder.positionTo (0.001f, new Vector3(shareHolder.position.x - hOffset, shareHolder.position.y, shareHolder.position.z), Easing.Linear.easeInOut);
		levelCompletedBckg.localScale = new Vector3(1f*gScale, 1f*gScale, 1f);
		
		exitToMainMenu.disabled = true;
		restartLevel.disabled = true;
		nextLevel.disabled = true;
		
		// The backing strip starts vOffset below its place; LevelCompletted slides it up by
		// vOffset to show it.
		levelCompletedBckg.positionTo (0.01f, new Vector3(levelCompletedBckg.position.x, levelCompletedBckg.position.y - vOffset, levelCompletedBckg.position.z), Easing.Bounce.easeOut);
		
		//Pauza
		pause = UIButton.create(spritesAtlas, "pause.png","pause.png", 0, 0, layers[0]);
		pause.positionFromTopLeft(0.021f, 0.025f);
		pause.highlightedTouchOffsets = new UIEdgeOffsets(30);
		pause.onTouchDown += onTouchDownInsideButtons;
		pause.onTouchUpInside += delegate (UIButton sender) {
			StartCoroutine (PauseMenu (true, 0));
		};
		pause.localScale = new Vector3 (0.9f * gScale, 0.9f * gScale, 1f);
		pause.hidden = true;
		help = UIButton.create(spritesAtlas, "help.png","help.png", 0, 0, layers[0]);
		help.positionFromBottomLeft(0.021f, 0.025f);
		help.highlightedTouchOffsets = new UIEdgeOffsets(30);
		help.onTouchDown += onTouchDownInsideButtons;
		help.onTouchUpInside += delegate (UIButton sender) {
			// Asks guiManager to show its markers, then fades the help button out; guiManager must
			// be set by the time help is pressed.
			guiManager.ShowHelpMarkers();
			StartCoroutine(HelpButton(false));
		};
		help.localScale = new Vector3 (0.9f * gScale, 0.9f * gScale, 1f);
		help.alphaTo(0.01f, 0f, Easing.Linear.easeOut);
		pauseMenuFadingBckg = spritesAtlas.addSprite("blackDot.png", 0, 0, layers[0]);
		pauseMenuFadingBckg.centerize();
		pauseMenuFadingBckg.setSize(Screen.width + 100, Screen.height + 100);
		pauseMenuFadingBckg.positionCenter();
		pauseMenuFadingBckg.alphaTo(0.01f, 0f, Easing.Linear.easeInOut);
		
		pauseMenuHolder = spritesAtlas.addSprite("blackDot.png", 0, 0, layers[0]);
		// The pause column is 190 scaled units wide, full height and at the left edge. ShowStart's
		// PauseMenu(false) shifts it hOffset left, and opening shifts it back.
		pauseMenuHolder.setSize(190*UI.scaleFactor, Screen.height);
		pauseMenuHolder.positionFromLeft(0f);
		pauseMenuHolder.hidden = true;
		pauseManuBckg = spritesAtlas.addSprite("pause_background.png", 0, 0, layers[1]);
		pauseManuBckg.centerize();
		pauseManuBckg.parentUIObject = pauseMenuHolder;
		pauseManuBckg.setSize(191*UI.scaleFactor, 1000*UI.scaleFactor);
		pauseManuBckg.positionFromLeft(0f);
		pauseManuBckg.localScale = new Vector3(1f*gScale, 1f*gScale, 1f);
		
		pauseResume = UIButton.create(spritesAtlas, "resume.png","resume.png", 0, 0, layers[2]);
		pauseResume.parentUIObject = pauseMenuHolder;
		pauseResume.positionFromTopLeft(0.021f, 0.2f);
		pauseResume.highlightedTouchOffsets = new UIEdgeOffsets(30);
		pauseResume.onTouchDown += onTouchDownInsideButtons;
		pauseResume.onTouchUpInside += delegate (UIButton sender)
		{ 
			// Time scale is reset before the close animation starts; the show path of PauseMenu
			// set it to 0.
			UnityEngine.Time.timeScale = 1; 
			StartCoroutine(PauseMenu(false, 0));
		};
		pauseResume.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);
		pauseRestart = UIButton.create(spritesAtlas, "restart.png","restart.png", 0, 0, layers[2]);
		pauseRestart.parentUIObject = pauseMenuHolder;
		pauseRestart.positionFromTopLeft(0.21f, 0.2f);
		pauseRestart.highlightedTouchOffsets = new UIEdgeOffsets(30);
		pauseRestart.onTouchDown += onTouchDownInsideButtons;
		pauseRestart.onTouchUpInside += delegate (UIButton sender)
		{ 
			UnityEngine.Time.timeScale = 1; 
			StartCoroutine(PauseMenu(false, 1));
		};
		pauseRestart.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);
		
		pauseMainMenu = UIButton.create(spritesAtlas, "goToMainMenu.png","goToMainMenu.png", 0, 0, layers[2]);
		pauseMainMenu.parentUIObject = pauseMenuHolder;
		pauseMainMenu.positionFromTopLeft(0.39f, 0.2f);
		pauseMainMenu.highlightedTouchOffsets = new UIEdgeOffsets(30);
		pauseMainMenu.onTouchDown += onTouchDownInsideButtons;
		pauseMainMenu.onTouchUpInside += delegate (UIButton sender)
		{ 
			UnityEngine.Time.timeScale = 1; 
			StartCoroutine(PauseMenu(false, 2));
		};
		pauseMainMenu.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);
		
		string[] spriteName = {"sound_on.png","sound_off.png"};
		pauseSound = UIStateButton.create(spritesAtlas, spriteName, spriteName, 0, 0, layers[2]);
		pauseSound.parentUIObject = pauseMenuHolder;
		pauseSound.positionFromTopLeft(0.57f, 0.2f);
		pauseSound.highlightedTouchOffsets = new UIEdgeOffsets(30);
		
		pauseSound.onTouchDown += onTouchDownInsideButtons;
		// Same sound key as the settings toggle, so both toggles always agree.
		if(PlayerPrefs.HasKey("sound"))
		{
			pauseSound.state = PlayerPrefs.GetInt("sound");
			if(PlayerPrefs.GetInt("sound") == 1)
			{
				AudioListener.pause = true;
			}
			else
			{
				AudioListener.pause = false;
			}
		}
		pauseSound.onTouchUpInside += delegate (UIButton sender) {
			if(pauseSound.state == 1)
			{
				AudioListener.pause = true;
				GetComponent<AudioSource>().Stop();
				PlayerPrefs.SetInt("sound", 1);
			}
			else if(pauseSound.state == 0)
			{
				AudioListener.pause = false;
				PlayerPrefs.SetInt("sound", 0);
				GetComponent<AudioSource>().Play();
			}
			
			PlayerPrefs.Save();
		};
		pauseSound.localScale = new Vector3(1f * gScale, 1f * gScale, 1f);
		
		
		pauseMenuFadingBckg.hidden = true;
		pauseManuBckg.hidden = true;
		pauseResume.hidden = true;
		pauseRestart.hidden = true;
		pauseMainMenu.hidden = true;
		pauseSound.hidden = true;
		help.hidden = true;
		
		StartCoroutine(ShowStart());
	}
	/// <summary>
	/// One frame after building, runs the hide path of the pause menu, result panel, level select
	/// and HUD, which also shifts the pause column hOffset left, and then shows the main menu. A
	/// second later the rating window may open.
	/// </summary>
	private IEnumerator ShowStart()
	{
		yield return new WaitForEndOfFrame ();
		StartCoroutine (PauseMenu (false, 0));
		StartCoroutine (LevelCompletted (false, 0, 0));
		StartCoroutine (LevelSelect (false));
		StartCoroutine (GameHUD (false));
		StartCoroutine (MainMenu(true));
		yield return new WaitForSeconds(1f);
		GiveFiveAutoShow();
	}
	/// <summary>
	/// One frame later, locks and dims the play and sign-in buttons if the player is already signed
	/// in.
	/// </summary>
	private IEnumerator waitTest()
	{
		yield return new WaitForEndOfFrame();
		if(OnlineServices.Instance.isAuthenticated()){
			toLevelSelect.disabled = true;
			playServicesLogin.disabled = true;
			toLevelSelect.alphaTo(0.5f,0.3f,Easing.Linear.easeOut);
		}
	}
	/// <summary>
	/// Wraps a screenshot of the result panel: true hides the buttons and shows the alternate
	/// caption, false restores them.
	/// </summary>
	public void TakeScreenshoot (bool prepareToTakeScreen)
	{
		if (prepareToTakeScreen) {
			StartCoroutine(PrepareToGetScreen(true));
		} else {
			StartCoroutine(PrepareToGetScreen(false));
		}
	}
	/// <summary>
	/// The last level of the last room: no next level follows it
	/// </summary>
	private bool IsLastLevel()
	{
		// With 4 rooms of 10 levels, only room 3 level 9 returns true.
		return actualRoomIndex == allRooms - 1 && actualLevelIndex == levelsInRoom - 1;
	}
	private IEnumerator PrepareToGetScreen(bool prepare)
	{
		if(prepare){
			exitToMainMenu.hidden = true;
			restartLevel.hidden = true;
			nextLevel.hidden = true;
			shareTwitter.hidden = true;
			shareFacebook.hidden = true;
			help.hidden = true;
			levelCompleted2Txt.hidden = false;
		}
		else{
			exitToMainMenu.hidden = false;
			restartLevel.hidden = false;
			// Next level's visibility here depends only on IsLastLevel, not on the star count.
			nextLevel.hidden = IsLastLevel();
			shareTwitter.hidden = false;
			shareFacebook.hidden = false;
			levelCompleted2Txt.hidden = true;
			if(gui != guiState.levelSuccess){
				help.hidden = false;
			}
		}
		yield return null;
	}
	/// <summary>
	/// Applies lock state to the grid. Each unlocked slot gets its button enabled, its lock cover
	/// and video button hidden and its rating star shown, and its stars are added to roomsProgress,
	/// which is rebuilt from zero; unlocked slots with 3, 2 and 0 stars give a badge of 5. Room 0
	/// level 0 is then forced unlocked whatever the save says. After a second it shows the banner
	/// and starts the endless video-button wobble.
	/// </summary>
	private IEnumerator LevelsButtonsConfig()
	{
		roomsProgress = new int[allRooms];
		for(int x= 0; x < allRooms; x++)
		{
			for(int i = 0; i < levelsInRoom; i ++)
			{
				if(levelsRoom[x].isLocked[i] == false)
				{
					levelsRoom[x].levelSelectBckg[i].disabled = false;
					levelsRoom[x].levelSelectBckgLocked[i].hidden = true;
					levelsRoom[x].videoAds[i].hidden = true;
					levelsRoom[x].levelStar[i].hidden = false;
					roomsProgress[x] += levelsRoom[x].stars[i];
				}
				// The rating frame is set for locked slots too, but their star sprite stays
				// hidden.
				levelsRoom[x].levelStar[i].state = levelsRoom[x].stars[i];
				
				ChecktIfAdsAvalavible();
			}
		}
		levelsRoom[0].isLocked[0] = false;
		levelsRoom[0].levelSelectBckg[0].disabled = false;
		levelsRoom[0].levelSelectBckgLocked[0].hidden = true;
		levelsRoom[0].videoAds[0].hidden= true;
		levelsRoom[0].levelStar[0].hidden = false;
		yield return new WaitForSeconds(1f);
		OnlineServices.Instance.ShowAdmonBanner();
		StartCoroutine(VideoAdsButtonAnimation());
		yield return null;
	}

	/// <summary>
	/// Shows every video-unlock button while OnlineServices reports an ad ready and hides them all
	/// otherwise, locked slots or not.
	/// </summary>
	private IEnumerator ChecktIfAdsAvalavible()
	{
		for(int x= 0; x < allRooms; x++)
		{
			for(int i = 0; i < levelsInRoom; i ++)
			{
				if(OnlineServices.Instance.IsAdsAvalavible())
				{
					levelsRoom[x].videoAds[i].hidden= false;
				}
				else
				{
					levelsRoom[x].videoAds[i].hidden= true;
				}
				
			}
		}
		yield return null;
	}

	/// <summary>
	/// Swings each locked level's video button to 35 degrees and back, 0.1 s apart, then waits 2 s
	/// and starts itself again. The chain keeps running until StopAllCoroutines in GameHUD(true)
	/// ends it.
	/// </summary>
	private IEnumerator VideoAdsButtonAnimation()
	{
		for(int x= 0; x < allRooms; x++)
		{
			for(int i = 0; i < levelsInRoom; i ++)
			{
				if(levelsRoom[x].isLocked[i] == true)
				{
					Vector3 to = new Vector3(0f, 0f, 35f);
					UIAnimation ani = levelsRoom[x].videoAds[i].eulerAnglesTo(0.2f, to, Easing.Bounce.easeInOut);
					ani.autoreverse = true;
					yield return new WaitForSeconds(0.1f);
				}
			}
		}
		yield return new WaitForSeconds(2f);
		StartCoroutine(VideoAdsButtonAnimation());
		yield return null;
	}
	
	
	
	/// <summary>
	/// Pokazuje odpowiedni przycisk w zależności od wartości ADSEnabled
	/// </summary>
	/// <param name="show">Jeżeli true do pokazuje, false chowa</param>
	private IEnumerator RemoveADSButton(bool show)
	{
		// Remove-ads appears only while ads are enabled and purchases are used; the rating button
		// follows show directly.
		if(show)
		{
			if(OnlineServices.Instance.adsEnabled && useInAppPurchase) {
				removeADS.hidden = false;
			} 
			giveFive.hidden = false;
		}
		else
		{
			if (useInAppPurchase) {
				removeADS.hidden = true;
			}
			giveFive.hidden = true;
		}
		
		yield return null;
	}
	/// <summary>
	/// Show hides the banner, fades the background in, reveals play after 0.5 s and fades it in.
	/// The fade's callback fades in the logo, enables play, sets gui to mainMenu and clears
	/// escAction. While cloud data is loading, the fade and its callback are skipped, so play stays
	/// disabled and gui is not changed here. Hide reloads local progress first, so the grid shown
	/// next has it, then hides settings, the corner buttons, the logo, the background and play.
	/// </summary>
	private IEnumerator MainMenu(bool show)
	{
		UIAnimation ani;
		if(show)
		{
			OnlineServices.Instance.HideAdmobBanner();
			if (mainMenuBackground) {
				mainMenuBackground.enabled = true;
					StartCoroutine (FadeScreen (mainMenuBackground, 0.5f, 1f));
			} 
			if (levelSelectBackground) {
				levelSelectBackground.enabled = true;
			}
			
			
			yield return new WaitForSeconds(0.2f);
			toLevelSelect.hidden = false;
			yield return new WaitForSeconds(0.3f);
			toLevelSelect.hidden = false;
			// dataIsLoaded works as a busy flag; PetlaGUIs keeps play disabled while it is set.
			if(!OnlineServices.Instance.dataIsLoaded)
			{
				ani = toLevelSelect.alphaTo (0.3f, 1f, Easing.Linear.easeOut);
			}
			else
			{
				ani = null;
				gameLogoObject.sprite = gameLogo[lang];
				gameLogoObject.color = new Color(gameLogoObject.color.r, gameLogoObject.color.g, gameLogoObject.color.b, 0f);
				StartCoroutine(FadeScreen(gameLogoObject, 0.25f, 1f));
			}
			if(ani != null)
			{
				ani.onComplete = delegate {
					gameLogoObject.sprite = gameLogo[lang];
					gameLogoObject.color = new Color(gameLogoObject.color.r, gameLogoObject.color.g, gameLogoObject.color.b, 0f);
					StartCoroutine(FadeScreen(gameLogoObject, 0.25f, 1f));
					toLevelSelect.disabled = false;
					if(gui == guiState.levelSelect)
					{
						if(OnlineServices.Instance.isAuthenticated() && usePlayerIcone)
						{
							ShowPlayerIcon(true);
						}
					}
					escAction = false;
					OnlineServices.Instance.HideAdmobBanner();
					gui = guiState.mainMenu;
				};
			}
			HideSettings(true);
			// en and pl are hidden again here; the other language buttons keep whatever state they
			// had.
			en.hidden = true;
			pl.hidden = true;
		}
		else
		{
			LoadGameData();
			yield return new WaitForEndOfFrame();
			HideSettings(false);
			StartCoroutine(RemoveADSButton(false));
			StartCoroutine(FadeScreen(gameLogoObject, 0.25f, 0f));
			if (mainMenuBackground) {
				StartCoroutine(FadeScreen(mainMenuBackground, 0.5f, 0f));
			} 
			if (levelSelectBackground) {
				levelSelectBackground.enabled = true;
			}
			ani = toLevelSelect.alphaTo(0.1f, 0f, Easing.Linear.easeOut);
			toLevelSelect.hidden = true;
			toLevelSelect.disabled = true;
		}
		yield return null;
	}
	/// <summary>
	/// Level Select button
	/// </summary>
	/// <returns>The select.</returns>
	private IEnumerator LevelSelect(bool show)
	{
		
		// Show reveals the arrows, the badge and every room's grid with all lock covers on, and
		// shows the video buttons only when an ad is ready. Then LevelsButtonsConfig removes the
		// covers of unlocked slots and RoomsProgress fills in the badge. Putting every cover on
		// first means the config only has to hide them. Hide hides every grid element and the room
		// counter.
		if(show)
		{
			if (levelSelectBackground) {
					levelSelectBackground.enabled = true;
			} 
			toMainMenu.hidden = false;
			roomProgress.hidden = false;
			roomProgressMsg.hidden = false;
			nextRoom.hidden = false;
			previousRoom.hidden = false;
			for(int i = 0; i < allRooms; i ++)
			{
				foreach(UIButton levelBckg in levelsRoom[i].levelSelectBckg)
				{
					levelBckg.hidden = false;
				}
				
				
				foreach(UIButton levelLocked in levelsRoom[i].levelSelectBckgLocked)
				{
					levelLocked.hidden = false;
					levelLocked.disabled = true;
				}
				if(OnlineServices.Instance.IsAdsAvalavible())
				{
					foreach(UIButton unlockVideo in levelsRoom[i].videoAds)
					{
						unlockVideo.hidden = false;
					}
				}
				
				foreach(UISprite digits in levelsRoom[i].levelDigit)
				{
					digits.hidden = false;
				}
				foreach(UISprite counter in roomsCounter)
				{
					counter.hidden = false;
				}
				levelsRoom[i].title.hidden = false;
			}
			StartCoroutine(LevelsButtonsConfig());
			StartCoroutine(RoomsProgress());
			gui = guiState.levelSelect;
		}
		else
		{
			if (mainMenuBackground) {
				mainMenuBackground.enabled = true;
			} 
			toMainMenu.hidden = true;
			roomProgress.hidden = true;
			roomProgressMsg.hidden = true;
			nextRoom.hidden = true;
			previousRoom.hidden = true;
			for(int i = 0; i < allRooms; i ++)
			{
				foreach(UIButton levelBckg in levelsRoom[i].levelSelectBckg)
				{
					levelBckg.hidden = true;
				}
				foreach(UISprite levelLocked in levelsRoom[i].levelSelectBckgLocked)
				{
					levelLocked.hidden = true;
				}
				foreach(UIButton unlockVideo in levelsRoom[i].videoAds)
				{
					unlockVideo.hidden = true;
				}
				foreach(UISprite digits in levelsRoom[i].levelDigit)
				{
					digits.hidden = true;
				}
				foreach(UIStateSprite stars in levelsRoom[i].levelStar)
				{
					stars.hidden = true;
				}
				
				foreach(UIStateSprite counter in roomsCounter)
				{
					counter.hidden = true;
				}
				levelsRoom[i].title.hidden = true;
			}
		}
		yield return null;
	}
	/// <summary>
	/// When the game starts the main menu showHide coordinator
	/// </summary>
	/// <returns>The show hidde.</returns>
	private IEnumerator mmShow()
	{
		// After 1 s, opens the result panel as if two stars were earned and plays the badge
		// animation. The show path of LevelCompletted also saves, so this records 2 stars for the
		// current level when that beats the stored count.
		yield return new WaitForSeconds(1f);
		
		StartCoroutine(LevelCompletted(true,0,2));
		StartCoroutine(LevelMarkChecktAnimation(true));
		yield return null;
	}	
	#endregion
	#region HUD
	/// <summary>
	/// Plays the fanfare once, only while the sound key is 0 (sound on).
	/// </summary>
	public void WinSound()
	{
		if (PlayerPrefs.GetInt ("sound") == 0) {
			GetComponent<AudioSource> ().PlayOneShot (famfare);
		}
	}
	#region levelCompritedLogic
	/// <summary>
	/// Levels the complition controller.
	/// </summary>
	/// <returns>The complition controller.</returns>
	public void GoalReached(int collectedStars)
	{
		// Called when a level is won: halves the music volume while sound is on (GameHUD(true)
		// later restores musicVolume), starts the completion sequence and records the star count.
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GetComponent<AudioSource>().volume *= 0.5f;
		}

		
		StartCoroutine(LevelcomplettedSequence(collectedStars));
		starsCollected = collectedStars;
		

	}
	IEnumerator LevelcomplettedSequence(int collectedStars)
	{
		// The HUD and pause button go first, then the badge animation starts, and the result panel
		// follows 0.01 s later.
		StartCoroutine(GameHUD(false));
		StartCoroutine(LevelMarkChecktAnimation(true));
		yield return new WaitForSeconds(0.01f);
		StartCoroutine(LevelCompletted(true,0, collectedStars));
	}
	/// <summary>
	/// show/Hide levelCompletted
	/// parm 0 - showHide, parm 1 - try again, parm 3- next level
	/// </summary>
	/// <param name="show">If set to <c>true</c> show.</param>
	private IEnumerator LevelCompletted(bool show, int parm, int collectedStars)
	{

		// The show path saves the result, shows the banner, dims the screen to 0.6 and shows the
		// caption briefly. After 1 s it slides the strip up by vOffset, then reveals the three
		// stars 0.25 s apart, slides the share row in, enables the buttons and sets gui to
		// levelSuccess. On the hide path, parm 1 restarts, 2 returns to the MainMenu scene and 3
		// moves on to the next level, and all three need guiManager.
		UIAnimation[] stars = new UIAnimation[complettedStars.Length];
		UIAnimation[] stars2 = new UIAnimation[complettedStars.Length];
		int buttonsCount = 3;
		UIAnimation[] buttons = new UIAnimation[buttonsCount];
		UIAnimation[] buttons2 = new UIAnimation[buttonsCount];

		// All buttons stay disabled for the length of the transition; the show path and the final
		// fade callback enable them again.
		exitToMainMenu.disabled = true;
		restartLevel.disabled = true;
		nextLevel.disabled = true;
		shareTwitter.disabled = true;
		shareFacebook.disabled = true;
		UIAnimation fadingBckg;
		UIAnimation share;
		if(show)
		{
			//Google Data save
			CreateDataForSave(collectedStars);
			OnlineServices.Instance.ShowAdmonBanner();
			levelComplettedFadingBckg.hidden = false;
			levelCompletedBckg.hidden = false;
			exitToMainMenu.hidden = false;
			restartLevel.hidden = false;
			shareTwitter.hidden = false;
			shareFacebook.hidden = false;
			// Next level is offered only with at least one star and only when a later level
			// exists.
			if(collectedStars> 0 && !IsLastLevel())
			{
				nextLevel.hidden = false;
			}
			foreach(UIStateSprite star in complettedStars)
			{
				star.hidden = false;
				star.alphaTo (0.01f, 0f, Easing.Linear.easeIn);
				
			}
			
			fadingBckg = levelComplettedFadingBckg.alphaTo (0.3f, 0.6f, Easing.Linear.easeOut);
			if(collectedStars < 1) {
				levelCompletedZeroTxt.hidden = false;
			}
			else {
				levelCompletedTxt.hidden = false;
			}
			yield return new WaitForSeconds(1f);
			buttons[0] = levelCompletedBckg.positionTo (0.3f, new Vector3(levelCompletedBckg.position.x, levelCompletedBckg.position.y + vOffset, levelCompletedBckg.position.z), Easing.Bounce.easeOut);
			if(collectedStars < 1) {
				levelCompletedZeroTxt.hidden = true;
			}
			else {
				levelCompletedTxt.hidden = true;
			}
			
			
			// Stars fill left to right. With 2 collected, stars 0 and 1 get state 1 and play the
			// chime at pitch 1.0 and 1.3, and star 2 stays empty. Pitch rises by 0.3 per star
			// whether or not a chime plays.
			int collectStarsIndex = 0;
			float pitch = 1f;
			for(int i = 0; i < complettedStars.Length; i++)
			{
				
				if(collectStarsIndex < collectedStars)
				{
					complettedStars[i].state = 1;
					SoundsFXManager.Instance.AudioPlay(completeStar, pitch, this.gameObject);
				}
				
				stars[i] = complettedStars[i].alphaTo (0.5f, 1f, Easing.Linear.easeIn); 
				pitch += 0.3f;
				yield return new WaitForSeconds(0.25f);
				collectStarsIndex ++;
				
			}

			share = shareHolder.positionTo(0.3f, new Vector3(shareHolder.position.x + hOffset, shareHolder.position.y, shareHolder.position.z), Easing.Linear.easeOut);
			yield return new WaitForSeconds(0.5f);
			
			exitToMainMenu.disabled = false;
			restartLevel.disabled = false;
			nextLevel.disabled = false;
			shareTwitter.disabled = false;
			shareFacebook.disabled = false;
			gui = guiState.levelSuccess;	
			// With cloud saving on and the player signed in, the coroutine waits until
			// OnlineServices finishes saving.
			while (OnlineServices.Instance.isSaving == true && useCloudData && OnlineServices.Instance.isAuthenticated()) 
			{
				yield return null;
			}
			
			
		}
		else
		{
			// Moving on to the next level fades the dim layer out over 0.5 s; the other actions
			// take 0.1 s.
			float time = 0.5f;
			if(parm != 3){
				time = 0.1f;
			}
			fadingBckg = levelComplettedFadingBckg.alphaTo (time, 0f, Easing.Linear.easeIn);
			
			exitToMainMenu.disabled = true;
			restartLevel.disabled = true;
			nextLevel.disabled = true;
			shareTwitter.disabled = true;
			shareFacebook.disabled = true;
			levelCompletedTxt.hidden = true;
			levelCompletedZeroTxt.hidden = true;
			for(int i = 0; i < collectedStars; i++)
			{

				stars2[i] = complettedStars[i].alphaTo (0.01f, 0f, Easing.Linear.easeIn); 

			}
			if (guiManager)
			{
				// Restart: guiManager restarts the level, the HUD comes back, the strip drops by
				// vOffset and the share row slides out; the strip's callback hides the remaining
				// parts.
				if(parm == 1){
					guiManager.RestartFromFinish();
					StartCoroutine(GameHUD(true));
					StartCoroutine(LevelMarkChecktAnimation(false));
					levelComplettedFadingBckg.hidden = true;
					levelCompletedBckg.hidden = true;
					exitToMainMenu.hidden = true;
					restartLevel.hidden = true;
					nextLevel.hidden = true;
					buttons[0] = levelCompletedBckg.positionTo (0.2f, new Vector3(levelCompletedBckg.position.x, levelCompletedBckg.position.y - vOffset, levelCompletedBckg.position.z), Easing.Bounce.easeOut);
					foreach(UIStateSprite star in complettedStars)
					{
						star.alphaTo (0.1f, 0f, Easing.Linear.easeIn);
						
					}
					share = shareTwitter.positionTo(0.2f, new Vector3(shareTwitter.position.x - hOffset, shareTwitter.position.y, shareTwitter.position.z), Easing.Linear.easeInOut);
					buttons[0].onComplete = delegate {
						shareTwitter.hidden = true;
						shareFacebook.hidden = true;
						levelComplettedFadingBckg.hidden = true;
						foreach(UIStateSprite star in complettedStars)
						{
							star.hidden = true;
						}
					};
				}
				// Destroying this object first stops DontDestroyOnLoad from carrying it into the
				// MainMenu scene.
				if(parm == 2) {
					DestroyImmediate (this.gameObject);
					Application.LoadLevel ("MainMenu");
				}
				// Next level: the panel hides, and once the strip has dropped, the callback
				// advances actualLevelIndex, wrapping to level 0 of actualRoom + 1 after the last
				// level of a room, reports the entry and loads that slot's scene. Example:
				// finishing level 9 with actualRoom 0 gives room 1 level 0, scene Level15.
				if(parm == 3)
				{
					levelComplettedFadingBckg.hidden = true;
					levelCompletedBckg.hidden = true;
					exitToMainMenu.hidden = true;
					restartLevel.hidden = true;
					nextLevel.hidden = false;

					foreach(UIStateSprite star in complettedStars)
					{
						star.hidden = true;
					}
					share = shareTwitter.positionTo(0.2f, new Vector3(shareTwitter.position.x - hOffset, shareTwitter.position.y, shareTwitter.position.z), Easing.Linear.easeInOut);
					yield return new WaitForSeconds(0.3f);
					buttons[0] = levelCompletedBckg.positionTo (0.5f, new Vector3(levelCompletedBckg.position.x, levelCompletedBckg.position.y - vOffset, levelCompletedBckg.position.z), Easing.Bounce.easeOut);
					buttons[0].onComplete = delegate
					{
						shareTwitter.hidden = true;
						shareFacebook.hidden = true;
						levelComplettedFadingBckg.hidden = true;
						if(actualLevelIndex == (levelsInRoom - 1))
						{
							actualRoom ++;
							actualLevelIndex = 0;
						}
						else
						{
							actualLevelIndex ++;
						}
						foreach(UIStateSprite star in complettedStars)
						{
							star.hidden = true;
						}
						OnlineServices.Instance.EnteringToLevelEvent(actualRoom, actualLevelIndex);
						StartCoroutine (LoadLevel (levelsRoom[actualRoom].levelsForLoad[actualLevelIndex], actualRoom,actualLevelIndex, false));
					};
				}
			}
		}
		
		
		// Runs when the dim-layer fade ends. When hiding, it hides every result part and resets
		// the stars to empty; in both cases it enables the three buttons again.
		fadingBckg.onComplete = delegate {
			if(!show)
			{
				levelComplettedFadingBckg.hidden = true;
				levelCompletedBckg.hidden = true;
				exitToMainMenu.hidden = true;
				restartLevel.hidden = true;
				nextLevel.hidden = true;
				for(int i = 0; i < complettedStars.Length; i++){
					complettedStars[i].hidden = true;
					complettedStars[i].state = 0;
				}
			}
			exitToMainMenu.disabled = false;
			restartLevel.disabled = false;
			nextLevel.disabled = false;
			
			
		};
		yield return null;
	}
	#endregion
	public void ShowHelpButton()
	{
		StartCoroutine(HelpButton(true));
	}
	public void HideHelpButton()
	{
		StartCoroutine(HelpButton(false));
	}
	/// <summary>
	/// Show fades help up to 1 and enables it once the fade ends, but leaves it hidden on the
	/// result screen. Hide disables it at once and hides it after the 0.3 s fade, so it cannot be
	/// pressed while fading.
	/// </summary>
	private IEnumerator HelpButton(bool show)
	{
		UIAnimation ani;
		if(show)
		{
			if(gui != guiState.levelSuccess){
				help.hidden = false;
			}
			ani = help.alphaTo(0.3f,1f,Easing.Linear.easeOut);
		}
		else
		{
			help.disabled = true;
			ani = help.alphaTo(0.3f,0f,Easing.Linear.easeOut);
		}
		ani.onComplete = delegate{
			if(show)
			{
				help.disabled = false;
			}
			else
			{
				help.hidden = true;
			}
		};
		yield return null;
	}
	/// <summary>
	/// Shows the hide hud.
	/// </summary>
	/// <returns>The hide hud.</returns>
	/// <param name="show">If set to <c>true</c> show.</param>
	private IEnumerator GameHUD(bool show)
	{
		// Show sets up looping music at musicVolume, plays it only if it is stopped and sound is
		// on, shows and enables pause and sets gui to inGame. StopAllCoroutines then ends every
		// coroutine running on this component, including the PetlaGUIs escape loop and the
		// video-button wobble. Hide only hides and disables pause.
		if(show)
		{
            if (UnityEngine.Debug.isDebugBuild)
            {
                OnlineServices.Instance.consoleMessage = "LevelStart";
            }
			OnlineServices.Instance.HideAdmobBanner();
			GetComponent<AudioSource>().clip = musicSound;
			GetComponent<AudioSource>().volume = musicVolume;
			GetComponent<AudioSource>().loop = true;
			if(!GetComponent<AudioSource>().isPlaying && UnityEngine.PlayerPrefs.GetInt("sound") == 0) {
				GetComponent<AudioSource>().Play();
			}
			pause.hidden = false;
			pause.disabled = false;
			gui = guiState.inGame;
			StopAllCoroutines();
			
		}
		else
		{
			pause.hidden = true;
			pause.disabled = true;
		}
		yield return null;
	}
	
	public void HidePauseButton()
	{
		StartCoroutine(PauseButton(false));
	}
	
	public void ShowPauseButton()
	{
		StartCoroutine(PauseButton(true));
	}
	
	/// <summary>
	/// Slides pause right by hOffset to show it or left to hide it, over 0.3 s with input off. The
	/// callback then either enables it and shows help, or hides it and help.
	/// </summary>
	private IEnumerator PauseButton(bool show)
	{
		pause.disabled = true;
		UIAnimation ani;
		if(show)
		{
			pause.hidden = false;
			ani = pause.positionTo(0.3f, new Vector3(pause.position.x + hOffset, pause.position.y, pause.position.z), Easing.Linear.easeInOut);
		}
		else
		{
			ani = pause.positionTo(0.3f, new Vector3(pause.position.x - hOffset, pause.position.y, pause.position.z), Easing.Linear.easeInOut);
		}
		ani.onComplete = delegate{
			if(show)
			{
				pause.disabled = false;
				StartCoroutine(HelpButton(true));
			}
			else
			{
				pause.hidden = true;
				StartCoroutine(HelpButton(false));
				
			}
		};
		yield return null;
	}
	#region PauseMenuLogic
	/// <summary>
	/// Disables the four buttons for the length of the animation. Show syncs the sound toggle,
	/// reveals the column and, for parm 0, tells guiManager to pause; the column slides right by
	/// hOffset while the screen dims to 0.6. When the dim fade ends the buttons are enabled again.
	/// On show the HUD hides and Time.timeScale becomes 0; on hide everything hides, and parm 0
	/// resumes, 1 restarts and 2 stops the music and reloads the MainMenu scene.
	/// </summary>
	private IEnumerator PauseMenu(bool show, int parm)
	{
		pauseResume.disabled = true;
		pauseRestart.disabled = true;
		pauseMainMenu.disabled = true;
		pause.disabled = true;
		if(show)
		{
			OnlineServices.Instance.ShowAdmonBanner();
			if(PlayerPrefs.HasKey("sound"))
			{
				pauseSound.state = PlayerPrefs.GetInt("sound");
				if(PlayerPrefs.GetInt("sound") == 1)
				{
					AudioListener.pause = true;
				}
				else
				{
					AudioListener.pause = false;
				}
			}
			pauseMenuFadingBckg.hidden = false;
			pauseManuBckg.hidden = false;
			pauseResume.hidden = false;
			pauseRestart.hidden = false;
			pauseMainMenu.hidden = false;
			pauseSound.hidden = false;
			if(guiManager && parm == 0)
			{
				guiManager.PauseLevel();
			}
		}
		UIAnimation ani;
		UIAnimation fadingBckg;
		if(show)
		{
			ani = pauseMenuHolder.positionTo (0.2f, new Vector3 (pauseMenuHolder.position.x + hOffset, pauseMenuHolder.position.y, pauseMenuHolder.position.z), Easing.Linear.easeInOut);
			fadingBckg = pauseMenuFadingBckg.alphaTo(0.2f, 0.6f, Easing.Linear.easeOut);
			
		}
		else
		{
			ani = pauseMenuHolder.positionTo (0.2f, new Vector3 (pauseMenuHolder.position.x - hOffset, pauseMenuHolder.position.y, pauseMenuHolder.position.z), Easing.Linear.easeInOut);
			fadingBckg = pauseMenuFadingBckg.alphaTo(0.1f, 0f, Easing.Linear.easeIn);
		}
		
		
		fadingBckg.onComplete = delegate {
			pauseResume.disabled = false;
			pauseRestart.disabled = false;
			pauseMainMenu.disabled = false;
			pause.disabled = false;
			if(show){
				StartCoroutine(GameHUD(false));
				// Time stops only once the opening fade has completed.
				UnityEngine.Time.timeScale = 0; //Pauza
			}
			
			
			if(!show)
			{
				OnlineServices.Instance.HideAdmobBanner();
				pauseMenuFadingBckg.hidden = true;
				pauseMenuFadingBckg.hidden = true;
				pauseManuBckg.hidden = true;
				pauseResume.hidden= true;
				pauseRestart.hidden = true;
				pauseMainMenu.hidden = true;
				pauseSound.hidden = true;
				if(guiManager)
				{
					if(parm == 0)
					{
						guiManager.UnpauseLevel();
						StartCoroutine(GameHUD(true));
					}
					if(parm == 1)
					{
						guiManager.RestartFromPause();
						StartCoroutine(GameHUD(true));
					}
					if(parm == 2)
					{
						GetComponent<AudioSource>().Stop();
						// Same scene exit as parm 2 of the result panel.
						DestroyImmediate (this.gameObject);
						Application.LoadLevel ("MainMenu");
					}
				}
			}
			
		};
		yield return null;
	}
	#endregion
	
	#endregion
		
	#region LevelsSelectLogic
	/// <summary>
	/// Shows the star total of the room on display; roomsProgress must have an entry for
	/// actualRoom.
	/// </summary>
	private IEnumerator RoomsProgress()
	{
		roomProgressMsg.text = roomsProgress[actualRoom].ToString();
		roomProgressMsg.scale = new Vector3(1f*gScale,1f*gScale,1f);
		yield return null;
	}
	/// <summary>
	/// Moves every room holder one Screen.width step over 0.75 s, left for next and right for
	/// previous, with both arrows disabled. They are enabled again when the tween of room 0 or room
	/// 1 completes, so the grid needs at least two rooms.
	/// </summary>
	private IEnumerator LevelSelectSlider(bool left)
	{
		nextRoom.disabled = true;
		previousRoom.disabled = true;
		UIAnimation[] ani = new UIAnimation[allRooms];
		
		Vector3 position = new Vector3 (Screen.width, 0f, 0f);
		for(int i = 0; i < allRooms; i ++)
		{
			if(!left)
			{
				ani[i] = levelsRoom[i].levelHolder[i].positionTo (0.75f, new Vector3(levelsRoom[i].levelHolder[i].position.x - position.x, levelsRoom[i].levelHolder[i].position.y, levelsRoom[i].levelHolder[i].position.z), Easing.Quartic.easeOut);
			}
			else
			{
				ani[i] = levelsRoom[i].levelHolder[i].positionTo (0.75f, new Vector3(levelsRoom[i].levelHolder[i].position.x + position.x, levelsRoom[i].levelHolder[i].position.y, levelsRoom[i].levelHolder[i].position.z), Easing.Quartic.easeOut);
			}
		}
		ani[0].onComplete = delegate {
			nextRoom.disabled = false;
			previousRoom.disabled = false;
		};
		ani[1].onComplete = delegate {
			nextRoom.disabled = false;
			previousRoom.disabled = false;
		};
		yield return null;
	}
	#endregion
	#region LoadingLevelLogic

	/// <summary>
	/// Sets gui to loading, starts the loading screen, records the room and level being played and
	/// hides the grid when coming from level select. After 1 s it loads the scene named Level plus
	/// the slot number, for example Level12 for room 0 level 7.
	/// </summary>
	private IEnumerator LoadLevel(int levelForLoad, int roomIndex, int levelIndex, bool isFromLevelSelect)
	{
		gui = guiState.loading;
		UnityEngine.Debug.Log("LevelForLoad "+levelForLoad + "roomIndex "+roomIndex+"levelIndex "+levelIndex);
		StartCoroutine (LoadingScreen ());
		actualLevelIndex = levelIndex;
		actualRoomIndex = roomIndex;
		if(isFromLevelSelect)
		{
			StartCoroutine (LevelSelect (false));
		}
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("Level"+levelForLoad.ToString());
		yield return null;
	}
	/// <summary>
	/// Loading message should apear during transition between levels
	/// </summary>
	/// <returns>The message.</returns>
	private IEnumerator LoadingMessageshowHide (bool show)
	{
		// Only the text fades; the dark bar is shown at once and hidden when the text fade-out
		// ends.
		UIAnimation ani;
		if(show)
		{
			loadingLevelMessage.hidden = false;
			loadingBckg.hidden = false;
			ani = loadingLevelMessage.alphaTo (0.2f, 1f, Easing.Linear.easeOut);
		}
		else
		{
			ani = loadingLevelMessage.alphaTo (0.1f, 0f, Easing.Linear.easeIn);
		}
		ani.onComplete = delegate{
			if(!show)
			{
				loadingLevelMessage.hidden = true;
				loadingBckg.hidden = true;
			}
		};
		yield return null;
	}
	/// <summary>
	/// Turns on the loading background and message, then checks Application.isLoadingLevel each
	/// frame until it reports false. After another second it fades the background and message out,
	/// and 0.5 s later it shows the HUD, switches the background off and fades its alpha back to 1
	/// for the next load. One more second later it frees the menu widgets with DestroyUnused.
	/// </summary>
	private IEnumerator LoadingScreen()
	{
		bool loading = true;
		loadingBackground.enabled = true;
		StartCoroutine(LoadingMessageshowHide(true));

		while(loading) {
			if(!Application.isLoadingLevel) {
				loading = false;
			}
			yield return null;
		}
		yield return new WaitForSeconds(1f);
		StartCoroutine(FadeScreen(loadingBackground, 0.5f, 0f));
		StartCoroutine(LoadingMessageshowHide(false));
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(GameHUD(true));
		loadingBackground.enabled = false;
		StartCoroutine(FadeScreen(loadingBackground, 0.1f, 1f));
		if (UnityEngine.Debug.isDebugBuild)
		{
			OnlineServices.Instance.consoleMessage = "LoadedlevelName: "+Application.loadedLevelName;
		}
		
		yield return new WaitForSeconds(1f);
		
		DestroyUnused();
		
		
		yield return null;
	}
	#endregion

	#region OtherLogic
	/// <summary>
	/// Fades the screen.
	/// </summary>
	/// <returns>The screen.</returns>
	/// <param name="sprite">Sprite.</param>
	/// <param name="time">Time.</param>
	/// <param name="to">To.</param>
    private IEnumerator FadeScreen(SpriteRenderer sprite, float time, float to)
    {

	// Lerps the renderer's colour from its current value to the same colour with alpha to, over
	// time seconds of frame time. rate is 1/time, so time 0.5 gives rate 2, about 30 steps at 60
	// fps. Color.Lerp clamps its factor, so the last step lands exactly on the target even when i
	// passes 1, and a time as small as 0.0001 finishes in the first step.
	float i = 0f; float rate = 1f/time;
        Color start = sprite.color;
        Color end = new Color(start.r, start.g, start.b, to); 
        while (i < 1) {i += Time.deltaTime * rate; 
            sprite.color = Color.Lerp(start, end, i); 
            yield return 0; 
        }
    }
	/// <summary>
	/// Shared press feedback: a click sound while sound is on, then a bounce to 1.2 times gScale
	/// that plays back to its starting scale.
	/// </summary>
	private void onTouchDownInsideButtons(UIButton sender) {
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(buttons);
		}
		UIAnimation ani 
			= sender.scaleTo(0.1f, new Vector3(1.2f * gScale, 1.2f * gScale, 1.2f * gScale), Easing.Bounce.easeOut);
		ani.autoreverse = true;
	}
	/// <summary>
	/// Press feedback variant that plays the click sound and runs a colour pulse forward and back
	/// instead of a bounce.
	/// </summary>
	private void onTouchDownColor(UIButton sender) {
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(buttons);
		}
		Color targetColor = new Color(255, 174, 1, 1);
		Color oldColor = new Color(255, 255, 255, 1);
		UIAnimation ani = sender.colorFromTo(0.5f, oldColor, targetColor, Easing.Linear.easeInOut);
		ani.autoreverse = true;
	}
	/// <summary>
	/// Sets the global scale depending on toolkit capacity and UI script
	/// </summary>
	void setGlobalScale() {
		// Screen.width divided by the landscape aspect ratio equals Screen.height, and
		// Screen.height divided by the portrait ratio equals Screen.width. So gScale is the
		// shorter screen side over the toolkit's HD or SD size limit, rounded to one decimal.
		// Example: 1920 by 1080 with a limit of 960 gives 1080 / 960 = 1.125, stored as 1.1.
		float aspectRatio;
		if(Screen.width>Screen.height) {
			aspectRatio = (float)Screen.width/Screen.height;
		}else{
			aspectRatio = (float)Screen.height/Screen.width;
		}
		if(Screen.width > Screen.height) {
			if(UI.isHD) {
				gScale = Screen.width/aspectRatio/UI.instance.maxWidthOrHeightForHD;
			} else {
				gScale = Screen.width/aspectRatio/UI.instance.maxWidthOrHeightForSD;
			}
		}else{
			if(UI.isHD) {
				gScale = Screen.height/aspectRatio/UI.instance.maxWidthOrHeightForHD;
			} else {
				gScale = Screen.height/aspectRatio/UI.instance.maxWidthOrHeightForSD;
			}
		}
		gScale = Mathf.Round(gScale*10)/10;
		UnityEngine.Debug.Log("GlobalScale "+gScale+ " scaleUI "+UI.scaleFactor);
	}
	#endregion
}
