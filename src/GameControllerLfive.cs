/*
 * Runs level five: after a start delay a coroutine moves through numbered stages, showing dialogue
 * in the chosen language and spawning enemies from the "BadGuys" pool, while Update opens the
 * game-over panels whenever the shared game-over flag is set. The stage number advances only while
 * the moveTut panel's "IsOpen" flag is false, so each dialogue holds the script until that panel
 * is closed. Shared Globals flags carry progress in and out: gameflag1 releases the cruiser,
 * EndofLevelGuardianTwo ends the fight, and the kill counters feed the closing summary.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using PathologicalGames;

public class GameControllerLfive : MonoBehaviour
{
	public Vector3 spawnValue;
	public int hazardCount;
	public float spawnWait;
	public float startWait;
	public float waveWait;
	public AudioSource escortIntro;
	
	
	int lang;
	public Text mTut;
	
	public Animator moveTut;
	public Animator warningTXT;
	public Animator GameOverAnim;
	public Animator RestartAnim;
	public Animator Reinforce;
	
	public Animator QuitAnim;
	
	
	/// <summary>
	/// Stage code for gameBG: 0 intro text, 1 scripted attack, 2 waiting for the guardian, 10
	/// victory text, 10.5 kill summary, 11 unlock.
	/// </summary>
	float waveNumber;
	
	bool iss;
	/// <summary>
	/// A field rather than a local, used as the counter of the warrior loops that yield between
	/// iterations.
	/// </summary>
	int i;
	public Quaternion spawnRotation = Quaternion.identity;
	
	private AdManagerScript adM;
	bool predpos;
	
	public GameObject ADmanag;
	
	/// <summary>
	/// Unity runs Start as a coroutine, so the flag writes after the yield happen only once
	/// startWait seconds have passed.
	/// </summary>
	IEnumerator Start () {
		adM = ADmanag.GetComponent<AdManagerScript> ();
		predpos = true;
		spawnRotation.y = 180;
		yield return new WaitForSeconds (startWait);
		// Only here is the stage loop started, so the first dialogue shows at least startWait
		// seconds after the scene starts.
		StartCoroutine(gameBG());
		Globals.level = 5;
		Globals.gameoverflag = false;
		Globals.EndofLevelGuardian = true;
		iss = true;   
	}

	
	void OnLevelWasLoaded(){
		
		Globals.bigCruiserdead = false;
		// lang keeps its default 0, which selects the first text block, until this runs; values
		// outside 0 to 7 leave mTut.text unchanged but still open the panel.
		lang = DataStoreScript.data.language;
		
		
		// Each pair here is printed as "destroyed / count" in the stage 10.5 summary, so both
		// halves start from zero on every load.
		Globals.dolphinJet = 0; Globals.dolphinJetCNT = 0; Globals.Ajet = 0; Globals.AjetCNT = 0; Globals.AAT = 0; Globals.AATCNT = 0; Globals.warrior = 0; Globals.warriorCNT = 0; Globals.gun = 0; Globals.gunCNT = 0; Globals.cannon = 0; Globals.cannonCNT = 0; Globals.Glauncher = 0; Globals.GlauncherCNT = 0; Globals.turret = 0; Globals.turretCNT = 0;
		
		predpos = true;
		spawnRotation.y = 180;
		
		Globals.gameoverflag = false;
		Globals.EndofLevelGuardian = true;
		iss = true;   
		
		Globals.gameflag1 = false;
		Globals.level = 5;
		Globals.shipchoice = 0;    
		Globals.EndofLevelGuardianTwo = true;
		
	}
	
	
	
	IEnumerator gameBG(){
		
		while (true) {
            // Stage 0 sets the text, opens the panel and moves to stage 1, whose spawning waits
            // for the panel to close.
            if (waveNumber == 0 && !Globals.gameoverflag){
				if (lang == 0)
				{
					mTut.text = "Red:  We are approaching the Alien base.  If we can find a cruiser and force them to abandon ship, I may be able to take control and crash it into the base.";
				}
				if (lang == 1)
				{
					mTut.text = "Красный: Мы приближаемся база пришельцев . Если мы можем найти крейсер и заставить их покинуть корабль , я, может быть в состоянии взять под контроль и крах его в базу .";
				}
				if (lang == 2)
				{
					mTut.text = "Rosso: ci stiamo avvicinando alla Alien di base . Se riusciamo a trovare un incrociatore e costringerli ad abbandonare la nave , io possa essere in grado di prendere il controllo e schiantarsi nella base .";
				}		
				if (lang == 3)
				{
					mTut.text = "Rojo: Nos acercamos a la base alienígena . Si podemos encontrar un crucero y los obligan a abandonar el barco , que puede ser capaz de tomar el control y estrellarse en la base..";
				}	
				if (lang == 4)
				{
					mTut.text = "Rot: Wir nähern uns dem Alien Basis. Wenn wir einen Kreuzer zu finden und sie zu zwingen, das Schiff zu verlassen , kann ich in der Lage , die Kontrolle zu nehmen und Absturz in die Basis sein..";
				}
				if (lang == 5)
				{
					mTut.text = "红：我们正在接近外星人基地。如果我们能找到一艘巡洋舰，并迫使他们弃船，我或许可以采取控制并撞上了基地。";
				}	
				if (lang == 6)
				{
					mTut.text = "赤：私たちは、エイリアンベースに近づいています。我々はクルーザーを見つけて、船を放棄するためにそれらを強制することができた場合、私は制御を取ると、ベースにそれをクラッシュさせることができるかもしれません。";
				}
				if (lang == 7)
				{
					mTut.text = "الأحمر : نحن نقترب من قاعدة الغريبة . اذا كنا نستطيع العثور على الطراد و إجبارهم على التخلي عن السفينة ، وأنا قد تكون قادرة على السيطرة وتحطم عليه في القاعدة.";
				}
				moveTut.SetBool ("IsOpen", true);
                waveNumber = 1;
				yield return new WaitForSeconds(startWait);
            }
			// Reached from stage 2; checked before the 10.5 branch, which still requires the panel
			// to be closed, so the summary follows only after this dialogue is dismissed.
			if (waveNumber == 10 && !Globals.gameoverflag){
				if (lang == 0)
				{
					mTut.text = "Ace:  Nice shot, Red!  That's taken care of the alien base.\nRed:  Its not over yet, that escaping ship belonged to the alien General.  If we can take him out we could stop this invasion in  its tracks.  Get after him.";
				}
				if (lang == 1)
				{
					mTut.text = "Ace: Отличный выстрел , красный ! Вот позаботились о базы пришельцев . Красный: Его еще не закончена , что избежать корабль принадлежал к чужой генерала. Если мы можем взять его мы могли бы остановить это вторжение в его треках . Получить за ним ..";
				}
				if (lang == 2)
				{
					mTut.text = "Ace : Bel colpo , rosso ! Questo è preso cura della base aliena. Rosso: La sua non è ancora finita , che la fuga nave apparteneva alla alieno generale . Se riusciamo a prendere potremmo fermare questa invasione nei suoi brani . Ottenere dopo di lui .";
				}		
				if (lang == 3)
				{
					mTut.text = "Ace: Buen tiro , Rojo ! Eso ha atendido la base alienígena. Rojo: Su aún no ha terminado , que escapar nave pertenecía a la alienígena General. Si podemos sacar podríamos detener esta invasión en sus pistas. Obtener tras él .";
				}
				
				if (lang == 4)
				{
					mTut.text = "Ace: Nice shot , Rot ! Das ist Pflege der fremden Basis gemacht. Rot: Es ist nicht vorbei, dass Flucht Schiff gehörte der fremden General. Wenn wir ihn aus könnten wir diese Invasion in seinem Titel zu stoppen. Holen Sie sich nach ihm .";
				}	
				if (lang == 5)
				{
					mTut.text = "王牌：好球，红色的！这是采取的外星基地的照顾。红色：它尚未结束，即逃逸船属于外星人一般。如果我们能带他出去，我们可以制止这种侵略在它的轨道。在他之后获得。.";
				}	
				if (lang == 6)
				{
					mTut.text = "エース：ナイスショット、レッド！それはエイリアンベースの世話をです。赤：その船を脱出する外国人全般に属しまだ終わっていない、ということ。我々は彼を取ることができれば、我々はそのトラックでこの侵攻を止めることができます。彼の後に取得します。";
				}
				if (lang == 7)
				{
					mTut.text = "الآس : لقطة لطيفة ، الأحمر ! وهذا ما أخذت عناية من قاعدة الغريبة . الأحمر : ه لم تنته بعد ، أن الهروب سفينة تابعة لل عامة الغريبة . اذا كنا نستطيع اخراجه يمكننا أن وقف هذا الغزو في مساراتها . الحصول بعده .";
				}
				moveTut.SetBool ("IsOpen", true);
				waveNumber = 10.5f;
				
				
				yield return new WaitForSeconds(startWait);
			}
			
			if (waveNumber == 10.5f && !Globals.gameoverflag && !moveTut.GetBool ("IsOpen")) {
				
				mTut.text = "Enemies destroyed\nJets = " + Globals.Ajet + " / " + Globals.AjetCNT + " AquaJets = " + Globals.dolphinJet + " / " + Globals.dolphinJetCNT +
					"\nGuns = " + Globals.gun + " / " + Globals.gunCNT + " Turrets = " + Globals.turret + " / " + Globals.turretCNT +
						"\nCannons = " + Globals.cannon + " / " + Globals.cannonCNT + " Launcher = " + Globals.Glauncher + " / " + Globals.GlauncherCNT +
							 "\nBugs = " + Globals.warrior + " / " + Globals.warriorCNT;
				
				moveTut.SetBool ("IsOpen", true);
				waveNumber = 11;
				yield return new WaitForSeconds(startWait);		
				
			}
			
			// This branch keeps the stage at 11, so unlockFour is called again on every
			// five-second pass while the panel stays closed.
			if (waveNumber == 11 && !Globals.gameoverflag && !moveTut.GetBool ("IsOpen")) {
				Globals.shipchoice = 0;
				adM.unlockFour();
				
			}
			
			
			// Every spawning stage sits under this check, so an open dialogue pauses the script
			// without losing the stage.
			if (!moveTut.GetBool ("IsOpen")) {
				
				yield return new WaitForSeconds(.5f);
				
				// The game-over flag is checked only on entry; once started, the scripted sequence
				// runs to its end. Its waits add up to 47.5 s (0.5 before the branch, 47 inside)
				// before the escort spawns.
				if (waveNumber == 1 && !Globals.gameoverflag) {   
					
					SpawnDolphinJet();
					
					yield return new WaitForSeconds(3);
					SpawnRocketLaunchers();
					
					for(i = 0; i < 3 ; i++) {
					SpawnWarriors();
						yield return new WaitForSeconds(2);
					}
					
					yield return new WaitForSeconds(3);
					SpawnRocketLaunchers();
					SpawnAlienJets();
					yield return new WaitForSeconds(3);
					SpawnAlienJets();
					yield return new WaitForSeconds(3);
					SpawnRocketLaunchers();
					
					for(i = 0; i < 3; i++){
					SpawnWarriors();
						yield return new WaitForSeconds(2);
					}
					yield return new WaitForSeconds(3);
					
					SpawnDolphinJet(); 
					SpawnRocketLaunchers();
					Globals.PAwarrior = 2;
					yield return new WaitForSeconds(3);
					for(i = 0; i < 3; i++){
					SpawnWarriors();
						yield return new WaitForSeconds(2);
					}
					yield return new WaitForSeconds(4);
					SpawnDolphinJet(); 
					SpawnRocketLaunchers();
					
					SpawnRocketLaunchers();
					yield return new WaitForSeconds(5);
					escortIntro.Play();
					yield return new WaitForSeconds(2);
					
					AlienEscort();
					// Polls every two seconds until some other code sets gameflag1; only then does
					// the cruiser spawn and the stage move to 2.
					while (!Globals.gameflag1){
						
					yield return new WaitForSeconds(2);	
					}
					
					Globals.gameflag1 = true;
					AlienCruiser();
					
					waveNumber = (waveNumber + 1);
					
					
				}
				// Checked on every pass in state 2 while the panel is closed. Once
				// EndofLevelGuardianTwo is false, it waits 15 s and then jumps to the victory dialogue.
				if (waveNumber == 2 && !Globals.EndofLevelGuardianTwo) {
					yield return new WaitForSeconds(15);
					waveNumber = 10;
					
				}
				
			}
			// Every pass of the loop ends with this delay, so stage changes are noticed up to five
			// seconds late.
			yield return new WaitForSeconds(5);
            
        }
	}
	
	
	
	
    
    void Update(){
		
		
		
		// Checked every frame; the four panels stay opened for as long as the flag is set.
		if (Globals.gameoverflag) {
			Reinforce.SetBool ("IsOpen", true);
			GameOverAnim.SetBool ("IsOpen", true);
			RestartAnim.SetBool ("IsOpen", true);
			QuitAnim.SetBool ("IsOpen", true);
		}
    }
	
	
	void SpawnWarriors() {
		
		
		// Uses the spawnValue field as it stands, and SpawnAlienJets overwrites its z and y, so
		// warriors spawned after the first jets appear at (x, -30, -20).
		Transform meshObject = PoolManager.Pools["BadGuys"].Spawn("PA_Warrior",spawnValue, spawnRotation);
		PoolManager.Pools["BadGuys"].Despawn(meshObject, 10);
		
	}
	
	void SpawnPredators() {
		
		spawnValue.z = 70 ;
		spawnValue.y = 0;
		// The int overload of Random.Range excludes its maximum, so x is a whole number from -4 to
		// 3.
		spawnValue.x = Random.Range(-4, 4);
		Transform meshObject = PoolManager.Pools["BadGuys"].Spawn("AlienScout",spawnValue, spawnRotation);
		PoolManager.Pools["BadGuys"].Despawn(meshObject, 10);
		
	}
	
	void SpawnAlienJets() {  
		
		spawnValue.z = -20;
		spawnValue.y = -30;
		Transform meshObject = PoolManager.Pools["BadGuys"].Spawn( "jet" , spawnValue , spawnRotation);
		PoolManager.Pools["BadGuys"].Despawn(meshObject, 10);
		
		
	}
	
	void SpawnProbes() {  
		spawnRotation.y = 180;
		spawnValue.z = 70 ;
		// The x spread is symmetric around zero, with half-width taken from whatever spawnValue.x
		// holds when this is called.
		Vector3 spawnPosition = new Vector3 (Random.Range(-spawnValue.x, spawnValue.x),spawnValue.y ,spawnValue.z );
		
		Transform meshObject = PoolManager.Pools["BadGuys"].Spawn( "probe" , spawnPosition , spawnRotation);
		PoolManager.Pools["BadGuys"].Despawn(meshObject, 5);
		
		
	}
	
	void SpawnRocketLaunchers() {  
		
		// Launchers land far ahead and below: x in [-140, 140], fixed y of -990, z in [1000,
		// 1200], and are despawned after 20 s.
		Vector3 spawnPosition = new Vector3 (Random.Range(-140f, 140f),-990 ,Random.Range(1000f, 1200f) );
		
		Transform meshObject = PoolManager.Pools["BadGuys"].Spawn( "Alien RocketLauncher" , spawnPosition , spawnRotation);
		PoolManager.Pools["BadGuys"].Despawn(meshObject, 20);
		
		
	}
	
	void SpawnDolphinJet() {  
		
		// Unlike the other spawns this uses the controller's own rotation, not spawnRotation, and
		// the bomber is despawned after 6.5 s.
		Transform meshObject = PoolManager.Pools["BadGuys"].Spawn( "PA_ArchlightBomber" , new Vector3(0 , 0, -30) , transform.rotation);
		PoolManager.Pools["BadGuys"].Despawn(meshObject, 6.5f);
		
		
	}
	
	void portalOne() {  
		
		// Spawned into the "FireShots" pool rather than "BadGuys".
		PoolManager.Pools["FireShots"].Spawn("Scifi portal",new Vector3(0,0,45), spawnRotation);
		
		
	}
	
	void AlienAirTank() {  
		
		// None of the spawns from here down schedules a despawn, so these objects stay until other
		// code removes them.
		PoolManager.Pools["BadGuys"].Spawn("AlienAirTank",new Vector3(0,0,70) , spawnRotation);
		
		
	}
	void AlienEscort() {  
		
		PoolManager.Pools["BadGuys"].Spawn("SciFi_Ship_Escort-FBX",new Vector3(0,0,-30) , spawnRotation);
		
		
	}
	
	void AlienCruiser() {  
		
		// The cruiser appears 1000 units ahead, near the rocket launchers' depth, once gameflag1
		// has been set.
		PoolManager.Pools["BadGuys"].Spawn("Scifi_Ship_Cruiser-FBX",new Vector3(0,0,1000) , spawnRotation);
		
		
	}
	
	
	
}
