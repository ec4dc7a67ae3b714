/*
 * Runs the main menu: a quit dialog, a help screen, a level map and a sound toggle. Update handles
 * Escape. OnGUI picks the screen from Isdialog, helpdialog and levelshow, checked in that order.
 * The button handlers change those flags and turn the panel GameObjects on and off. Positions are
 * written for an 800 by 480 layout and scaled to the screen by GetWidth and GetHeight. The level
 * map draws one IMGUI button per level and loads a scene by build index when an unlocked one is
 * clicked.
 */
using UnityEngine;
using System.Collections;
//*****************************IMPORTANT***************************
// 800* 480

[System.Serializable]
public class live_manue : MonoBehaviour {

	//*************************** gui variables  ***************************
	public GUIStyle playStyle;
	public GUIStyle moreStyle;
	public GUIStyle shareStyle;
	public GUIStyle soundon;
	public GUIStyle soundoff;
	public GUIStyle backStyle;
	public Texture2D title;
	public Texture2D aboutUs;
	public Texture2D dialogframe;
	public GUIStyle yes;
	public GUIStyle no;
	public GUIStyle help;
	public Rect playPos;
	public bool IsSound = true;
	public bool Isdialog;
	public bool helpdialog;
	public bool levelshow;
	public Rect morePos;
	public Rect sharePos;
	public Rect titlePos;
	public Rect helpose;
	public Rect soundpos;
	public Rect aboutCPos;
	public Rect backPos;
	public GameObject canvas;
	public Rect levelFramePos;
	public Rect backPos1;
	private bool isLoadingLevel = false;
	public GUIStyle buttonStyle;
	public GUIStyle backStyle1;
	public GUIStyle level1Texture;
	public GUIStyle level2Texture;
	public GUIStyle level3Texture;
	public GUIStyle level4Texture;
	public GUIStyle level5Texture;
	public GUIStyle level6Texture;
	public Texture2D levelFrame;
	public Texture LevelLockedTexture;

	[System.NonSerialized]
	public static bool isMenuAds = true;


	//*************************** Launch Start ***************************
	public virtual void  Start (){
		SoundButton.image.overrideSprite = SoundONSprite;
		playStyle.normal.background= Resources.Load("jusfforload") as Texture2D;
		title=Resources.Load("jusfforload") as Texture2D;

		dialogframe=Resources.Load("jusfforload") as Texture2D;
		aboutUs=Resources.Load("jusfforload") as Texture2D;
		yes.normal.background= Resources.Load("jusfforload") as Texture2D;
		no.normal.background= Resources.Load("jusfforload") as Texture2D;	
		shareStyle.normal.background= Resources.Load("jusfforload") as Texture2D;
		moreStyle.normal.background= Resources.Load("jusfforload") as Texture2D;
		soundon.normal.background= Resources.Load("jusfforload") as Texture2D;
		soundoff.normal.background= Resources.Load("jusfforload") as Texture2D;
		help.normal.background= Resources.Load("jusfforload") as Texture2D;
		backStyle.normal.background= Resources.Load("jusfforload") as Texture2D;
		//Play Game
		playPos =new Rect(GetWidth(590),GetHeight(170),GetWidth(200),GetHeight(50));
		//More Games
		morePos=new  Rect(GetWidth(590),GetHeight(231),GetWidth(200),GetHeight(50));
		//Title
		titlePos=new Rect(GetWidth(20),GetHeight(15),GetWidth(300),GetHeight(200));
		//Help
		helpose=new Rect(GetWidth(590),GetHeight(292),GetWidth(200),GetHeight(50));
		//Share/Rate 
		sharePos=new Rect(GetWidth(590),GetHeight(353),GetWidth(200),GetHeight(50));
		//Sound
		soundpos=new Rect(GetWidth(10),GetHeight(394),GetWidth(60),GetHeight(50));
		//AboutBackground
		aboutCPos=new Rect(0,0,GetWidth(800),GetHeight(480));
		//Back Button
		backPos =new Rect(GetWidth(580),GetHeight(5),GetWidth(104),GetHeight(40));
		//levelFrame
		levelFramePos=new Rect(GetWidth(80),GetHeight(5),GetWidth(670),GetHeight(400));
		//level Back
		backPos1 =new Rect(GetWidth(560),GetHeight(340),GetWidth(154),GetHeight(50));
		LevelLockedTexture=Resources.Load("Levels/lock") as Texture;
		levelFrame=Resources.Load("jusfforload") as Texture2D;
		backStyle1.normal.background=Resources.Load("jusfforload") as Texture2D;
		level1Texture.normal.background=Resources.Load("Levels/update/1") as Texture2D;
		level2Texture.normal.background=Resources.Load("Levels/update/2") as Texture2D;
		level3Texture.normal.background=Resources.Load("Levels/update/3") as Texture2D;
		level4Texture.normal.background=Resources.Load("Levels/update/4") as Texture2D;
		level5Texture.normal.background=Resources.Load("Levels/update/5") as Texture2D;

		// Unlocks level 2, the first button on the map, on every start; other levels stay locked
		// until their LockedLevel key is saved as nonzero.
		PlayerPrefs.SetInt("LockedLevel2",1);
		PlayerPrefs.Save();

	}
	
	//*************************** Launch Update ***************************	
	public virtual void  Update (){

		// Escape closes whichever screen is open, checking help first, then the level map, then
		// the quit dialog; with none open it sets Isdialog, and OnGUI then shows the quit panel.
		if ((Input.GetKeyDown( KeyCode.Escape)) && helpdialog == true){
			HelpBack();
		}else if ((Input.GetKeyDown( KeyCode.Escape)) && levelshow == true){
			LevelBack();
		}else if ((Input.GetKeyDown( KeyCode.Escape)) && Isdialog == true){
			
			NoQuite();
			
		}else if (Input.GetKeyDown( KeyCode.Escape)){
			Isdialog=true;
		}
	}

	public virtual void  YesQuite (){
		Application.Quit();	
	}
	public virtual void  NoQuite (){
		QuitePanel.SetActive(false);	

		Isdialog = false;
		ShowAdd();
	}

	//*************************** GUI launch ***************************
	public virtual void  OnGUI (){
		// OnGUI runs several times per frame, so the calls in each branch repeat for as long as
		// its flag stays set.
		if(Isdialog){
			CrossMarket.Hide();
			QuitePanel.SetActive(true);
		}else if(helpdialog){
			CrossMarket.show=false;
			showAboutWindow();
		}
		else if(levelshow){
			CrossMarket.Hide();
			MapMenu();
			CrossMarket.show = true;

		}else{
			CrossMarket.show = true;
			showgui();
		}

	}

	public virtual void  PlayGame (){
		MainMenuePanel.SetActive(false);	
		levelshow=true;
	}

	public virtual void  MoreApps (){
	}



	public virtual void  Rate (){ 
	}

	public virtual void  Helps (){
    
		CrossMarket.Hide ();

		MainMenuePanel.SetActive(false);	
			
		helpdialog=true;
		HelpBackground.SetActive(true);


	}

	public GameObject HelpBackground;
	public GameObject LevelTitleBg;
	public GameObject MainMenuePanel;
	public GameObject QuitePanel;


	public virtual void  Sound (){
		// Exactly one of the two blocks below runs after the toggle, setting the button sprite and
		// muting or unmuting this object's AudioSource to match.
		IsSound = !IsSound;

		//Set Music mute 
		if (IsSound) {
			Debug.Log ("sound on");
			SoundButton.image.overrideSprite = SoundONSprite;
			this.GetComponent<AudioSource>().mute  = false;
		}

		if (!IsSound) {
			Debug.Log ("sound off");
			SoundButton.image.overrideSprite = SoundOFFSprite;
			this.GetComponent<AudioSource>().mute = true;
		}
	}

	public Sprite SoundONSprite;

	public Sprite SoundOFFSprite;

	public UnityEngine.UI.Button SoundButton;

	public virtual void  HelpBack (){
        
		CrossMarket.show=true;
		Debug.Log ("help");
		helpdialog=false;
		HelpBackground.SetActive(false);	
		MainMenuePanel.SetActive(true);
		Debug.Log ("help Back");
		ShowAdd();
	}

	public virtual void  LevelBack (){
		levelshow=false;
		Debug.Log ("Level Back");
		LevelTitleBg.SetActive(false);	
		MainMenuePanel.SetActive(true);
		ShowAdd();
	}
	public virtual void  showgui (){
	}

	public virtual void  quitdialog (){
	}

	//*************************** launching function ***************************
	public virtual int  GetHeight (float value){

		// Converts a y from the 480-high layout to pixels: on a 960-pixel screen, GetHeight(170)
		// gives 170*100/480 = 35.42 percent, then 960*35.42/100 = 340, truncated to an int.
		float percentage =value*100/ 480;
		
		return (int)(Screen.height* percentage/ 100);


	}
	
	public virtual int  GetWidth (float value){

		// Does the same for x against the 800-wide layout: on a 1600-pixel screen, GetWidth(590)
		// is 73.75 percent, which gives 1180.
		float percentage = value*100/ 800;
		
		return (int)(Screen.width* percentage / 100);

	}

	//*************************** Launching Level ***************************
	public virtual void  MapMenu (){

		LevelTitleBg.SetActive(true);	
		
		// While isLoadingLevel is set after a level click, every call starts another Load
		// coroutine.
		if(isLoadingLevel)
			StartCoroutine( Load());
		
		// The first argument is both the build index given to Application.LoadLevel and the suffix
		// of the LockedLevel key, so these five buttons cover scenes 2 to 6.
		createLevelItem(2,GetWidth(180),GetHeight(160),GetWidth(90),GetHeight(70),level1Texture);
		createLevelItem(3,GetWidth(340),GetHeight(160),GetWidth(90),GetHeight(70),level2Texture);
		createLevelItem(4,GetWidth(510),GetHeight(160),GetWidth(90),GetHeight(70),level3Texture);
		createLevelItem(5,GetWidth(260),GetHeight(260),GetWidth(90),GetHeight(70),level4Texture);
		createLevelItem(6,GetWidth(425),GetHeight(260),GetWidth(90),GetHeight(70),level5Texture);
		

	}

	public virtual void  createLevelItem ( int level   , float x   , float y   , float w   , float h   , GUIStyle lvltextur   ){
		// The key is written before this item's button is checked, so a click below reads back
		// this item's own level even though every item overwrites it; after MapMenu it holds 6.
		PlayerPrefs.SetInt("levelTOload",level);
		
		var unlock = false;
		// GetInt returns 0 for a key that was never set, so level 3, for example, stays locked
		// until LockedLevel3 is saved as nonzero.
		if(PlayerPrefs.GetInt("LockedLevel" + level) == 0)
			unlock = false;
		else
			unlock = true;

			var myrect = new Rect(x, y, w, h);
			
			if(GUI.Button(myrect,"", lvltextur)){
				print("hello");
				if (unlock){
					isLoadingLevel =true;
				
					Debug.Log("level selected :" + PlayerPrefs.GetInt("levelTOload"));
				
						Application.LoadLevel(PlayerPrefs.GetInt("levelTOload"));
				}
				
			}
		
		// A locked level gets a lock-image button placed 70 by 35 layout units into its rect;
		// clicking it does nothing, and neither does clicking the locked level's own button.
		if(!unlock){
			buttonStyle.normal.background = LevelLockedTexture as Texture2D;
			if(GUI.Button(new Rect(x+(GetWidth(70) ), y+(GetHeight(35)), GetWidth(50), GetHeight(65)),"",buttonStyle)){
			}
			

		}
		
	}

	public virtual IEnumerator  Load (){
		//Display Loading
		Handheld.SetActivityIndicatorStyle( AndroidActivityIndicatorStyle.Large);
		// Shows the large platform loading indicator, then yields once before finishing.
		Handheld.StartActivityIndicator();
		
		yield return new WaitForSeconds(0);
	}

	public virtual void  showAboutWindow (){
		CrossMarket.Hide();
		
	}
	
	public virtual void  ShowAdd (){

	}

	public virtual void  Main (){
	}
}
