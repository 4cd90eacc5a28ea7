/*
 * Runs level 7. A coroutine loop in gameBG steps a wave state held in waveNumber from an intro
 * message, through a timed spawn phase, to a completion message, a kill-statistics screen and a
 * return to the main menu. Each stage writes text to mTut, opens the moveTut panel, and does not
 * advance until that panel's "IsOpen" flag is false again. Shared Globals flags link it to other
 * scripts: gameoverflag halts stage progress and makes Update show the game-over UI, and
 * EndofLevelGuardianTwo turning false ends the spawn phase. All enemies come from the "BadGuys"
 * pool, mostly with timed despawns.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using UnityEngine.UI;

public class GameControllerLseven : MonoBehaviour
{
	/// <summary>
	/// Selects one of eight localized messages (0 to 7). Only OnLevelWasLoaded sets it, so until
	/// then it is 0 and the first message is used.
	/// </summary>
	private int lang;
	public Vector3 spawnValue;
	public int hazardCount;
	public float spawnWait;
	public float startWait;
	public float waveWait;
	private Vector3 spawnPosition;
	public Text mTut;
	public Animator moveTut;
	public Animator GameOverAnim;
	public Animator RestartAnim;
	public Animator QuitAnim;
	public Animator friendlywarning;
	/// <summary>
	/// Stage values are 0 intro, 1 spawn phase, 10 completion text, 10.5 statistics and 11 exit.
	/// The exact == comparisons hold because only these literals are ever assigned.
	/// </summary>
	private float waveNumber;
	private bool iss;
	private int i;
	
	private bool eng;
	private int select;
	
	private bool turbLR;
	public GameObject friendlyAlien;
	private int cnt;
	private bool start;
	public GameObject main;
	private bool flashon;
	private bool fade;
	private bool gowhite;
	private Color fadeC;
	private float intense;
	private float timey;
	public Animation cam;
	private Quaternion rot;
	private bool spawnTone;
	private bool spawnTtwo;
	private float nextplane;
	/// <summary>
	/// Time.time when the spawn phase first ran with the panel closed. gettime stays true until
	/// this is captured, so the capture happens once.
	/// </summary>
	private float timestart;
	private bool gettime;
	private int rand;
	/// <summary>
	/// True until the single prison ship has spawned.
	/// </summary>
	private bool prisonship;
	public Animator Reinforce;

	
	public Quaternion spawnRotation = Quaternion.identity;//used to spawn enemy ships

	/// <summary>
	/// Runs as a coroutine, so gameBG starts only after startWait seconds. Both guardian flags are
	/// set true so the spawn phase cannot end until EndofLevelGuardianTwo is cleared.
	/// </summary>
	IEnumerator Start()
	{
		start = false;
		Globals.level = 7;
		spawnRotation.y = 180;
		yield return new WaitForSeconds (startWait);
		StartCoroutine (gameBG ());
		Globals.gameoverflag = false;
		turbLR = true;
		Globals.EndofLevelGuardianTwo = true;
		Globals.EndofLevelGuardian = true;
		main = GameObject.FindGameObjectWithTag ("mainlight");
		spawnTone = true;
		spawnTtwo = true;
		rot = Quaternion.identity;
	}

	/// <summary>
	/// Resets the per-type counters that the statistics screen prints. It also re-arms SpawnEnable,
	/// so the first random spawn can happen.
	/// </summary>
	void OnLevelWasLoaded()
	{
		lang = DataStoreScript.data.language;
		Globals.dolphinJet = 0;
		Globals.dolphinJetCNT = 0;
		Globals.carrs = 0;
		Globals.carrsCNT = 0;
		Globals.gun = 0;
		Globals.gunCNT = 0;
		Globals.cannon = 0;
		Globals.cannonCNT = 0;
		Globals.Glauncher = 0;
		Globals.GlauncherCNT = 0;
		Globals.turret = 0;
		Globals.turretCNT = 0;
		Globals.hades = 0;
		Globals.hadesCNT = 0;
		prisonship = true;
		RenderSettings.fog = false;
		start = false;
		Globals.level = 7;
		spawnRotation.y = 180;
		Globals.gameoverflag = false;
		turbLR = true;
		Globals.EndofLevelGuardianTwo = true;
		Globals.EndofLevelGuardian = true;
		Globals.gameflag1 = false;
		Globals.SpawnEnable = true;
		Globals.PAwarrior = 1;
		cnt = 0;
		gowhite = false;
		main = GameObject.FindGameObjectWithTag ("mainlight");
		// Records the main light's starting intensity and colour. This needs an object tagged
		// "mainlight", or main is null here.
		intense = main.light.intensity;
		fadeC = main.light.color;
		flashon = true;
		nextplane = 10000;
		gettime = true;
	}

	
	/// <summary>
	/// Checks the stages every 0.25 seconds. Any yield inside a stage also delays every other check
	/// in the loop.
	/// </summary>
	IEnumerator gameBG ()
	{
		while (true)
		{
			// Intro stage. It runs once because it moves waveNumber straight to 1.
			if(waveNumber == 0 && !Globals.gameoverflag)
			{
				
				if(lang == 0)
					mTut.text = "Red: I can sense some of my kind near by.\nWe must rescue them.  They can help other Aces, like I have helped you.\nUse bombs on ground turrets (swipe back on red button)";
				if(lang == 1)
					mTut.text = "Красный: Я чувствую некоторые из моего вида рядом. Мы должны спасти их . Они могут помочь другим Тузов, как я помог тебе . Вместе мы будем сильнее , чем иностранцев !";
				if(lang == 2)
					mTut.text = "Rosso : Posso sentire alcuni dei miei simili nelle vicinanze. Dobbiamo salvare . Possono aiutare altri assi , come ti ho aiutato . Insieme saremo più forti degli alieni!";
				if(lang == 3)
					mTut.text = "Rojo : Puedo sentir algo de mi clase cerca. Tenemos que rescatarlos. Ellos pueden ayudar a otros ases , como yo os he ayudado. Juntos vamos a ser más fuerte que los extraterrestres!";
				if(lang == 4)
					mTut.text = "Red : Ich kann einige meiner Art in der Nähe spüren . Wir müssen sie retten. Sie können helfen, andere Asse, wie ich euch geholfen. Gemeinsam werden wir stärker sein als die Aliens !";
				if(lang == 5)
					mTut.text = "红：我附近感觉有我的一种。我们必须拯救它们。他们可以帮助其他的王牌，就像我已经帮你。只要齐心协力，我们会比外国人强！";
				if(lang == 6)
					mTut.text = "赤：私は近くに私のようなもののいくつかを検出することができます。我々は彼らを救出しなければなりません。私はあなたを助けているように彼らは、他のエースを助けることができます。一緒に私たちは外国人よりも強くなります！";
				if(lang == 7)
					mTut.text = "الأحمر : أنا يمكن الشعور بعض ما عندي من نوع بالقرب من قبل. يجب علينا انقاذهم. ويمكن أن تساعد ارسالا ساحقا أخرى ، وكأنني قد ساعدك . معا سنكون أقوى من الأجانب!";
				
				
				moveTut.SetBool ("IsOpen", true);
				waveNumber = 1;
				yield return new WaitForSeconds (startWait);
			}
			if(waveNumber == 10 && !Globals.gameoverflag)
			{
				
				if(lang == 0)
					mTut.text = "Level Complete!!!\nCongratulations, the day is ours!\nAnd so begins the Great Galactic War!";
				if(lang == 1)
					mTut.text = "Уровень Полное !!! Поздравляем , день наша! И так начинается Великий Галактический войны !";
				if(lang == 2)
					mTut.text = "Completa il livello !!! Congratulazioni , la giornata è nostra! E così comincia la Grande Guerra Galattica !!";
				if(lang == 3)
					mTut.text = "¡¡¡Nivel completado!!! Felicidades , el día es nuestro! Y así comienza la Gran Guerra Galáctica !";
				if(lang == 4)
					mTut.text = "Level zu beenden !!! Herzlichen Glückwunsch , der Tag ist unser! Und so beginnt die Großen Galaktischen Krieg!";
				if(lang == 5)
					mTut.text = "级别完成！恭喜你，这一天是我们的！于是开始了伟大的银河战争！";
				if(lang == 6)
					mTut.text = "レベルを完了！おめでとうございます、その日は私たちです！だから大銀河戦争を開始します！";
				if(lang == 7)
					mTut.text = "المستوى كاملة !!! التهاني ، واليوم هو لنا! و هكذا تبدأ الحرب المجرة العظمى !";
				
				
				moveTut.SetBool ("IsOpen", true);
				// The 3-second yield lets the panel show before the statistics stage starts
				// polling for its closing.
				waveNumber = 10.5f;

				
				yield return new WaitForSeconds(3f);
			}
			
			// Runs only after the completion panel has been closed, so the statistics replace the
			// completion text instead of overwriting it while shown.
			if(waveNumber == 10.5f && !Globals.gameoverflag && !moveTut.GetBool ("IsOpen"))
			{
				// Each pair prints a Globals counter and then its CNT partner. The cEngs pair is
				// not among the counters reset on level load.
				mTut.text = "Enemies destroyed\nTankJet = "+Globals.hades+" / "+Globals.hadesCNT+" AquaJets = "+Globals.dolphinJet+" / "+Globals.dolphinJetCNT+"\nGuns = "+Globals.gun+" / "+Globals.gunCNT+" Turrets = "+Globals.turret+" / "+Globals.turretCNT+"\nCannons = "+Globals.cannon+" / "+Globals.cannonCNT+" Launcher = "+Globals.Glauncher+" / "+Globals.GlauncherCNT+"\nCarriages = "+Globals.carrs+" / "+Globals.carrsCNT+"\nEngs = "+Globals.cEngs+" / "+Globals.cEngsCNT ;
				moveTut.SetBool ("IsOpen", true);
				waveNumber = 11;
				yield return new WaitForSeconds (startWait);
			}

			
			
			// Stages 1 and 11 run only while the panel is closed, so an open message pauses both
			// spawning and the exit.
			if(!moveTut.GetBool ("IsOpen"))
			{
				if(waveNumber == 1 && !Globals.gameoverflag)
				{
					Globals.gameflag1 = true;
					if(gettime)
					{
						timestart = Time.time;
						gettime = false;
					}
					// Random spawns happen only between 60 and 120 seconds after timestart. For
					// example, with timestart 5 and Time.time 70, 65 seconds have passed, which is
					// inside the window.
					if(Time.time - timestart > 60 && Globals.SpawnEnable && (Time.time - timestart < 120))
					{
						// The integer Random.Range excludes its maximum, giving 1 to 4. A 4 spawns
						// nothing on this tick.
						rand = Random.Range(1, 5);
						if(rand == 1)
						{
							PoolManager.Pools["BadGuys"].Spawn("AlienHades",new Vector3(0, 20, -60), Quaternion.identity);
							// While SpawnEnable stays false, this window spawns nothing more.
							Globals.SpawnEnable = false;
						}
						if(rand == 2)
						{
							alienDolphinJet(Random.Range(1, 3));
							// This wait spaces out jet spawns. It also pauses the guardian check
							// below.
							yield return new WaitForSeconds(6f);
						}
						if(rand == 3)
						{
							SpawnConvoyEng(true);
							yield return new WaitForSeconds(7f);
						}
					}
					// After 120 seconds the warning opens and one prison ship spawns. prisonship
					// stops it from repeating.
					if(Time.time - timestart > 120 && prisonship)
					{
						friendlywarning.SetBool("IsOpen",true);
						PoolManager.Pools["BadGuys"].Spawn("PrisonShip",new Vector3(0, 0),Quaternion.identity);
						prisonship = false;
					}
					
					if(!Globals.EndofLevelGuardianTwo)
					{
						// Moves to the completion stage on the next loop pass.
						waveNumber = 10;
					}
				}
				
				if(waveNumber == 11 && !Globals.gameoverflag)
				{
					// The set piece despawns after 6 seconds. The 8-second wait lets it finish
					// before the menu loads.
					Transform carr1 = PoolManager.Pools["BadGuys"].Spawn("SetPieceDG1", Vector3.zero,Quaternion.identity);
					PoolManager.Pools["BadGuys"].Despawn(carr1,6f);
					
					yield return new WaitForSeconds(8f);
					// Clears the level number before leaving for the main menu.
					Globals.level = 0;
					Application.LoadLevel("MainMenu");
				}
			}
			yield return new WaitForSeconds (0.25f);
		}
	}
	
	/// <summary>
	/// Reopens the game-over panels every frame while gameoverflag is set, so they stay shown.
	/// </summary>
	void Update () 
	{
		if (Globals.gameoverflag)
		{
			Reinforce.SetBool("IsOpen", true);
			GameOverAnim.SetBool("IsOpen", true);
			RestartAnim.SetBool("IsOpen", true);
			QuitAnim.SetBool("IsOpen", true);
		}
	}
	
	/// <summary>
	/// Spawns a scout at a random x within ±4 at z 70. It overwrites spawnValue.y and z, which
	/// later spawn methods read.
	/// </summary>
	void SpawnPredators()
	{
		spawnRotation.y = 180;
		spawnValue.z = 70;
		spawnValue.y = 0;
		Vector3 spawnPosition = new Vector3 (Random.Range(-4f, 4f), spawnValue.y, spawnValue.z);
		Transform track = PoolManager.Pools["BadGuys"].Spawn("AlienScout", spawnPosition ,spawnRotation);
		PoolManager.Pools["BadGuys"].Despawn(track, 10f);
	}
	
	void SpawnProbes()
	{
		// Gives each probe a random y value between -180 and 180. The probe is despawned 1.5
		// seconds later.
		spawnRotation.y = Random.Range(-180f, 180f);
		Vector3 spawnPosition = new Vector3(Random.Range(-6, 6), 0, 155);
		Transform track = PoolManager.Pools["BadGuys"].Spawn("probe", spawnPosition ,spawnRotation);
		PoolManager.Pools["BadGuys"].Despawn(track, 1.5f);
	}
	
	void SpawnAlienBoat()
	{
		Vector3 spawnPosition = new Vector3 (0, 0, -5);
		PoolManager.Pools["BadGuys"].Spawn("AlienBoat", spawnPosition, Quaternion.identity);
	}
	
	/// <summary>
	/// Select 1 places turbines at x 7 and -28, and select 2 mirrors them to -7 and 28. Any other
	/// value only updates spawnValue. The far turbine despawns after 0.8 seconds and the near one
	/// after 1.8.
	/// </summary>
	void SpawnTurbines(int select)
	{
		spawnValue.x = 7;
		spawnValue.y = -12;
		spawnValue.z = 215;
		if(select == 1)
		{
			spawnValue.x = 7;
			Transform track = PoolManager.Pools["BadGuys"].Spawn("Wind_turbine", spawnValue, spawnRotation);
			PoolManager.Pools["BadGuys"].Despawn(track, 1.8f);
			spawnValue.x = -28;
			Transform track2 = PoolManager.Pools["BadGuys"].Spawn("Wind_turbine", spawnValue, spawnRotation);
			PoolManager.Pools["BadGuys"].Despawn(track2, .8f);
		}
		if(select == 2)
		{
			spawnValue.x = -7;
			Transform track = PoolManager.Pools["BadGuys"].Spawn("Wind_turbine", spawnValue, spawnRotation);
			PoolManager.Pools["BadGuys"].Despawn(track, 1.8f);
			spawnValue.x = 28;
			Transform track2 = PoolManager.Pools["BadGuys"].Spawn("Wind_turbine", spawnValue, spawnRotation);
			PoolManager.Pools["BadGuys"].Despawn(track2, .8f);
		}
	}
	
	/// <summary>
	/// When eng is true, an engine spawns at a random x within ±3, at height 0.72 and z 70. Four
	/// carriages then form a diamond around spawnValue.x. For example, with x 0 they sit at
	/// (0,0,90), (0,0,100), (5,0,95) and (-5,0,95).
	/// </summary>
	void SpawnConvoyEng(bool eng)
	{
		spawnRotation.y = 0;
		spawnValue.z = 70;
		spawnValue.y = .72f;
		if(eng == true)
		{
			spawnPosition = new Vector3(Random.Range (-3f,3f), spawnValue.y, spawnValue.z);
			Transform track = PoolManager.Pools["BadGuys"].Spawn("Alien convoy Engine", spawnPosition, spawnRotation);
			PoolManager.Pools["BadGuys"].Despawn(track, 8f);
		}
		// Carriages sit at ground height. spawnValue keeps y 0 and z 70 for later calls.
		spawnValue.y = 0;
		spawnPosition = new Vector3(spawnValue.x, spawnValue.y, spawnValue.z + 20);
		Transform track2 = PoolManager.Pools["BadGuys"].Spawn ("Alien convoy carriage", spawnPosition, spawnRotation);
		PoolManager.Pools["BadGuys"].Despawn(track2, 9f);
		spawnPosition = new Vector3(spawnValue.x, spawnValue.y, spawnValue.z + 30);
		Transform track3 = PoolManager.Pools["BadGuys"].Spawn ("Alien convoy carriage", spawnPosition, spawnRotation);
		PoolManager.Pools["BadGuys"].Despawn(track3, 9f);
		spawnPosition = new Vector3(spawnValue.x + 5, spawnValue.y, spawnValue.z + 25);
		Transform track4 = PoolManager.Pools["BadGuys"].Spawn ("Alien convoy carriage", spawnPosition, spawnRotation);
		PoolManager.Pools["BadGuys"].Despawn(track4, 9f);
		spawnPosition = new Vector3(spawnValue.x - 5, spawnValue.y, spawnValue.z + 25);
		Transform track5 = PoolManager.Pools["BadGuys"].Spawn ("Alien convoy carriage", spawnPosition, spawnRotation);
		PoolManager.Pools["BadGuys"].Despawn(track5, 9f);
	}
	
	/// <summary>
	/// Spawns at whatever spawnValue holds after earlier spawn methods. After a convoy, for
	/// example, that is (spawnValue.x, 0, 70).
	/// </summary>
	void alienDolphinJet(int select)
	{
		spawnPosition = new Vector3(spawnValue.x, spawnValue.y, spawnValue.z);
		PoolManager.Pools["BadGuys"].Spawn("PA_ArchlightBomber", spawnPosition ,spawnRotation);
	}
	
	void SpawnChaseSeq()
	{
		// Spawns at z 200 using this controller's own rotation, not spawnRotation.
		PoolManager.Pools["BadGuys"].Spawn("ChasedRedPlayer", new Vector3(0, 0, 200) ,transform.rotation);
	}
}
