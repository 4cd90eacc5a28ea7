/*
 * Holds the game's shared state in static fields that other scripts read and write directly.
 * Static fields outlive scene loads. Start sets the first values once, and OnLevelWasLoaded resets
 * the flags and counters that describe a single level each time a new scene loads. Not every field
 * is reset there: difficulty, controls and the boat through hades counters keep their values
 * across scenes.
 */
using UnityEngine;

public class Globals : MonoBehaviour
{
	//Public Variables
    public static		int 	difficulty;

    public static 		int 	controls;
    public static 		bool 	scoreflag;
    public static 		bool 	gameoverflag;
    public static 		bool 	guidedbombenable;
    public static 		bool 	guidedmissileenable;
    public static 		bool 	EndofLevelGuardian;
    public static 		bool 	EndofLevelGuardianTwo;
    public static 		bool 	bigCruiserdead;

    /// <summary>
    /// Counters come in pairs. As used by the controllers, c17CNT and AATCNT count spawns, while
    /// c17 counts kills and AAT counts guided bomb hits.
    /// </summary>
    public static int cEngs;
	public static int cEngsCNT;
	public static int carrs;
	public static int carrsCNT;
	public static int dolphinJet;
	public static int dolphinJetCNT;
	public static int typhoon;
	public static int typhoonCNT;
	public static int c17;
	public static int c17CNT;
	public static int Ascout;
	public static int AscoutCNT;
	public static int Aprobe;
	public static int AprobeCNT;
	public static int Ajet;
	public static int AjetCNT;
	public static int AATCNT;
	public static int AAT;
	public static int boat;
	public static int boatCNT;
	public static int warrior;
	public static int warriorCNT;
	public static int cannon;
	public static int cannonCNT;
	public static int Glauncher;
	public static int GlauncherCNT;
	public static int gun;
	public static int gunCNT;
	public static int turret;
	public static int turretCNT;
	public static int hades;
	public static int hadesCNT;
    public static bool 	moveOne;
    public static int 	level;
	public static bool 	gameflag1; // limits game start to single tap
	public static int   shipchoice;
	public static int   PAwarrior; // toggle for PA warrior on marine carriers
	public static 		bool SpawnEnable; 		// Spawn rotine can be turned off
	public static bool 	beachOn;
	public static bool 	wingmanOn;
	public static int language;
	public static bool langChange;


	/// <summary>
	/// Sets the first session values, including difficulty 2 and controls 1, which OnLevelWasLoaded
	/// does not touch later.
	/// </summary>
	void Start () 
	{

	wingmanOn=false;
	gameflag1=false;
	difficulty=2;
		controls=1;
		scoreflag=true;
		gameoverflag=false;
		guidedbombenable=false;
		guidedmissileenable=false;
		EndofLevelGuardian=true;
		EndofLevelGuardianTwo=true;

		AAT=0;c17=0;
		Ascout=0;Aprobe=0;Ajet=0;typhoon=0;
		
		typhoonCNT=0;c17CNT=0;

		moveOne=false;
		shipchoice=0;
		PAwarrior=1;
		SpawnEnable=true;

		boat=0;
		boatCNT=0;
		warrior=0;
		warriorCNT=0;
		cannon=0;
		cannonCNT=0;
		Glauncher=0;
		GlauncherCNT=0;
		turret=0;
		turretCNT=0;
		gun=0;
		gunCNT=0;
		hades=0;
		hadesCNT=0;

//detrmine inital lanuage settings
		if (Application.systemLanguage.ToString() == "English" && DataStoreScript.data.langChange!=true){
			// Maps the device language name to a stored index from 0 to 7. This is skipped when
			// DataStoreScript.data.langChange is true, and any language not listed leaves the
			// stored index as it is.
			DataStoreScript.data.language = 0;}
		if (Application.systemLanguage.ToString() == "Russian" && DataStoreScript.data.langChange!=true){
			DataStoreScript.data.language = 1;}
		if (Application.systemLanguage.ToString() == "Italian" && DataStoreScript.data.langChange!=true){
			DataStoreScript.data.language = 2;}
		if (Application.systemLanguage.ToString() == "Spanish" && DataStoreScript.data.langChange!=true){
			DataStoreScript.data.language = 3;}
		if (Application.systemLanguage.ToString() == "German" && DataStoreScript.data.langChange!=true){
			DataStoreScript.data.language = 4;}
		if (Application.systemLanguage.ToString() == "ChineseSimplified" && DataStoreScript.data.langChange!=true){
			DataStoreScript.data.language = 5;}
		if (Application.systemLanguage.ToString() == "Japanese" && DataStoreScript.data.langChange!=true){
			DataStoreScript.data.language = 6;}
		if (Application.systemLanguage.ToString() == "Arabic" && DataStoreScript.data.langChange!=true){
			DataStoreScript.data.language = 7;}

	}
	
 	/// <summary>
 	///  Called when a scene is loaded.
 	/// </summary>
	void OnLevelWasLoaded ()
	{		
		// These fields are static and survive the load, so each new level must clear them here.
		bigCruiserdead=false;
		wingmanOn=false;
		beachOn=true;
		// Restores normal game speed in case the previous scene left Time.timeScale changed.
		Time.timeScale=1;
		gameflag1=false;
		scoreflag=true;
		gameoverflag=false;
		guidedbombenable=false;
		guidedmissileenable=false;
		EndofLevelGuardian=true;
		EndofLevelGuardianTwo=true;
		
		// Resets the per-level spawn and kill counters. The boat through hades counters are not
		// reset here.
		AAT=0;c17=0;dolphinJet=0;dolphinJetCNT=0;
		Ascout=0;Aprobe=0;Ajet=0;typhoon=0;
		c17CNT=0;
		typhoonCNT=0;
		moveOne=false;
		shipchoice=0;
		PAwarrior=1;
		SpawnEnable=true;
	}
}
