/*
 * Runs level three as one long coroutine. After a start delay it shows a translated briefing in
 * the mTut panel. Once the player closes that panel, it spawns a scripted series of friendly and
 * enemy waves from pools, then keeps a closing wave going until Globals.EndofLevelGuardian is
 * cleared. It then steps through the results and advert panels, each shown only after the previous
 * one is closed. The spawn helpers share spawnValue, spawnRotation, iss and i, so each spawn's
 * position depends on what earlier calls left behind.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using UnityEngine.UI;

public class GameControllerLthree : MonoBehaviour {
	/// <summary>
	/// Shared spawn position; each helper overwrites only some of its components, and the others
	/// carry over from earlier spawns.
	/// </summary>
	public Vector3 spawnValue;
	public int hazardCount;
	public float spawnWait;
	public float startWait;
	public float waveWait;
	public AudioSource probe, typhoons;
	
	AdManagerScript adM;
	public GameObject ADmanag;

	//text variables
	int lang;
	public Text mTut;
	/// <summary>
	/// Its IsOpen flag both shows a message and tells the stage machine when the player has
	/// dismissed it.
	/// </summary>
	public Animator moveTut;
	
	public Animator GameOverAnim, Reinforce, RestartAnim, QuitAnim;
	/// <summary>
	/// Holds the level's stage: 0 briefing, 1 waves, 10 complete, 10.5 casualties, 10.6 kills, 11
	/// advert prompt, 11.5 advert. Exact float comparison works because only these literals are ever assigned.
	/// </summary>
	float waveNumber = 0;
	
	/// <summary>
	/// Side toggle shared by SpawnGlobs and SpawnTyphoons: true picks the left range, and each call
	/// flips it, so the two methods alternate sides between them.
	/// </summary>
	bool iss;
	/// <summary>
	/// Wave loop counter that SpawnGlobsTyphs also reads, using its parity to pick the transport's
	/// side.
	/// </summary>
	int i = 0;
	int f = 0;
	
	bool predpos;
	public ParticleSystem eng;
	/// <summary>
	/// Helpers switch its y component between 0 and 180; spawners that don't set it, such as
	/// SpawnRocketLaunchers and portalOne, reuse the last value.
	/// </summary>
	public Quaternion spawnRotation = Quaternion.identity;

	
	/// <summary>
	/// Level flags are set only after startWait seconds, and then the stage coroutine starts.
	/// </summary>
	IEnumerator Start(){
		adM = ADmanag.GetComponent<AdManagerScript>();
		predpos = true;
		spawnRotation.y = 180f;
		yield return new WaitForSeconds (startWait);
		StartCoroutine(gameBG());
		Globals.gameoverflag = false;
		Globals.EndofLevelGuardian = true;
		iss = true;
		Globals.level = 3;
	}
	
	/// <summary>
	/// Clears the kill and spawn counters shown on the results panels and reads the language index;
	/// lang stays 0 if this never runs.
	/// </summary>
	void OnLevelWasLoaded(){
		lang = DataStoreScript.data.language;
		Globals.gameoverflag = false;
		
		//reset counters
		Globals.Aprobe = 0;
		Globals.AprobeCNT = 0;
		Globals.Ajet = 0;
		Globals.AjetCNT = 0;
		Globals.AAT = 0;
		Globals.AATCNT = 0;
		Globals.Ascout = 0;
		Globals.AscoutCNT = 0;

		Globals.typhoon = 0;
		Globals.typhoonCNT = 0;
		Globals.c17 = 0;
		Globals.c17CNT = 0;
			
			
		predpos = true;
		spawnRotation.y = 180f;
		Globals.gameoverflag = false;
		Globals.EndofLevelGuardian = true;
		iss = true;
		Globals.level = 3;
	}
	
	IEnumerator gameBG(){
		while(true){
			// lang values 0 to 7 each select one translation; any other value leaves mTut's
			// current text.
			if(waveNumber == 0 && !Globals.gameoverflag){
				
				if(lang == 0){
					mTut.text = "The large aircraft are carrying civilian evacuees.  Protect them at all cost!\nProtect Jets returning to base to re-arm.\nCheck your ground and air targetting systems frequently to locate enemy targets.\nand try not to get lost in the battle!";
				}
				if(lang == 1){
					mTut.text = "Большой воздушные суда гражданской эвакуированных . Защищайте их любой ценой ! Защита Джетс возвращающиеся на базу для повторного руку . Проверьте вашу землю и воздух -мишенью систем часто, чтобы найти вражеские цели . и постарайтесь не заблудиться в бой!";
				}
				if(lang == 2){
					mTut.text = "l aeromobili di grandi dimensioni stanno portando sfollati civili. Proteggerli a tutti i costi ! Proteggere Jets ritorno alla base per ri- braccio. Controlla la tua terra e sistemi rivolti ad aria spesso per individuare bersagli nemici . e cercare di non perdersi nella battaglia !";
				}
				if(lang == 3){
					mTut.text = "El avión grande están llevando a los evacuados civiles. Protegerlos a toda costa ! Proteja Jets regresan a la base para rearmarse . Revise su tierra y sistemas de asignación d blancos de aire con frecuencia para localizar objetivos enemigos . y no tratar de conseguir perdido en la batalla !";
				}
				if(lang == 4){
					mTut.text = "Die große Flugzeuge tragen Zivil Evakuierten . Schützen Sie sie um jeden Preis ! Schützen Jets wieder in Basis neu Arm. Prüfen Sie die Boden- und Luft Targeting- Systemen häufig feindliche Ziele zu lokalisieren. und versuchen, nicht in der Schlacht verloren!";
				}
				if(lang == 5){
					mTut.text = "大飞机携带的平民撤离。保护他们不惜一切代价！保护喷气机返回基地重新武装。检查地面和空中目标定位系统经常来定位敌方目标。尽量不要迷失在战斗！";
				}
				if(lang == 6){
					mTut.text = "大型航空機は、民間人の避難者を運んでいます。すべてのコストでそれらを守ります！基本に戻っ保護ジェッツは再アームをします。敵のターゲットを見つけるために頻繁に地面と空気ターゲッティングシステムを確認してください。とないようにしよう戦いで迷子に！";
				}
				if(lang == 7){
					mTut.text = "الطائرات الكبيرة يقومون الأشخاص الذين تم إجلاؤهم المدنية . حمايتهم بأي ثمن ! حماية الطائرات العودة إلى قاعدة ل إعادة التسلح . تحقق في الميدان الخاص بك و أنظمة الاستهداف الهواء في كثير من الأحيان لتحديد أهداف العدو . وحاول أن لا تضيع في المعركة!";
				}
				moveTut.SetBool ("IsOpen", true);
				waveNumber = 1;
				yield return new WaitForSeconds (startWait); // wait until GUI is visable then continue
			}
			
			// Stage 10 is reached only when the wave script below finishes, so this message
			// follows the closing wave.
			if(waveNumber == 10 && !Globals.gameoverflag){
				mTut.text = "Level complete!!\n\nNext Level:\nOut to sea!!!";
				moveTut.SetBool ("IsOpen", true);
				waveNumber = 10.5f;
				yield return new WaitForSeconds (startWait); // wait until GUI is visable then continue
			}
			
			// From here on, each stage also waits for the panel to be closed, so the player moves
			// through the results one dismissal at a time.
			if(waveNumber == 10.5f&& !Globals.gameoverflag && !moveTut.GetBool("IsOpen")){
				mTut.text = "Casualties\nJets = " + Globals.typhoon + "/" + Globals.typhoonCNT + "\nTransports = " + Globals.c17 + "/" + Globals.c17CNT;
				moveTut.SetBool ("IsOpen", true);
				waveNumber = 10.6f;
				yield return new WaitForSeconds (startWait); // wait until GUI is visable then continue
			}
			
			if(waveNumber == 10.6f&& !Globals.gameoverflag && !moveTut.GetBool("IsOpen")){
				mTut.text = "Enemies destroyed\nProbes = " + Globals.Aprobe + " / " + Globals.AprobeCNT + "\nScouts = " + Globals.Ascout + " / "  + Globals.AscoutCNT + "\nJets = " + Globals.Ajet + " / " + Globals.AjetCNT + "\nRocktetLaunchers = " + Globals.AAT + " / " + Globals.AATCNT;
				moveTut.SetBool ("IsOpen", true);
				waveNumber = 11;
				yield return new WaitForSeconds (startWait); // wait until GUI is visable then continue
			}
			
			if(waveNumber == 11 && !Globals.gameoverflag && !moveTut.GetBool("IsOpen")){
				mTut.text = "Watch Advert to unlock the next level.\nI know you're keen to get back into the big blue,\nbut, this galactic war wont finance itself!!";
				moveTut.SetBool ("IsOpen", true);
				waveNumber = 11.5f;
			}
			
			// Calls unlockTwo on every 0.25 s pass while the stage stays 11.5 and the panel is
			// closed, because nothing here moves the stage on.
			if(waveNumber == 11.5f && !Globals.gameoverflag && !moveTut.GetBool("IsOpen")){
				adM.unlockTwo();
			}
			
			
			// The whole wave script runs inside this single pass, so the outer loop resumes only
			// after the closing wave ends.
			if(!moveTut.GetBool("IsOpen")){
				yield return new  WaitForSeconds(0.5f);
				
				
//---Spawn Wave start
				if(waveNumber == 1 && !Globals.gameoverflag){
					iss = true;
					// Friendly set piece at the origin, despawned after 6.5 s; the first wave
					// waits 5 s.
					Transform globesthree = PoolManager.Pools ["GoodGuys"].Spawn ("SetPieceDG1", new Vector3(0, 0, 0), Quaternion.identity);
					PoolManager.Pools["GoodGuys"].Despawn(globesthree.transform, 6.5f);
					yield return new  WaitForSeconds(5);
				
					// Four rounds of 1.2 + 1.2 + 1.8 = 4.2 s, about 16.8 s in all; i runs 0 to 3,
					// so the transport alternates x = 7, -7, 7, -7.
					for(i = 0; i < 4; i++){
						SpawnGlobsTyphs ();
						yield return new  WaitForSeconds(1.2f);
						SpawnAlienJets ();
						yield return new  WaitForSeconds(1.2f);
						SpawnTyphoons ();
						yield return new  WaitForSeconds(1.8f);
					}
				
					SpawnRocketLaunchers();


					// Ten rounds of 6.05 s, about 60.5 s; i ends at 10 but is set explicitly
					// before SpawnGlobsTyphs runs again.
					for(i = 0; i < 10; i++){
						SpawnProbes ();
						yield return new  WaitForSeconds(1.3f);
						SpawnGlobs ();
						yield return new  WaitForSeconds(1.5f);
						SpawnProbes ();
						yield return new  WaitForSeconds(1.3f);
						SpawnAlienJets ();
						yield return new  WaitForSeconds(1.2f);
						SpawnTyphoons ();
						yield return new  WaitForSeconds(0.75f);
					}
				
					SpawnRocketLaunchers();

					// Counts with f so that i stays free for SpawnGlobsTyphs. Each round is 12 s
					// of scouts, jet pairs and a rocket launcher, then two transports, at x = -7
					// and then 7.
					for(f = 0; f < 3; f++){
						SpawnPredators ();
						yield return new  WaitForSeconds(3);
						SpawnTyphoons ();
						yield return new  WaitForSeconds(3);
						SpawnTyphoons ();
						yield return new  WaitForSeconds(3);
						SpawnTyphoons ();
						SpawnRocketLaunchers();
						yield return new  WaitForSeconds(3);
						i = 1; SpawnGlobsTyphs (); yield return new  WaitForSeconds(1.5f);
						i = 2; SpawnGlobsTyphs (); yield return new  WaitForSeconds(1.5f);	
						
					}
					i = 1; SpawnGlobsTyphs (); yield return new  WaitForSeconds(1.5f);
					i = 2; SpawnGlobsTyphs (); yield return new  WaitForSeconds(1.5f);
					i = 1; SpawnGlobsTyphs (); yield return new  WaitForSeconds(1.5f);
					i = 2; SpawnGlobsTyphs (); yield return new  WaitForSeconds(3);
				
					// Resets the toggle so the next SpawnGlobs or SpawnTyphoons call starts on the
					// left.
					iss = true;
					portalOne ();
					SpawnGlobsTyphs (); yield return new  WaitForSeconds(4.5f);
				
					AlienAirTank ();
				
					yield return new  WaitForSeconds(1.57f);
				
					//set up end of level struggle
					while(Globals.EndofLevelGuardian){
						SpawnTyphoons ();
						yield return new  WaitForSeconds(Mathf.PI);
						SpawnTyphoons ();
						yield return new  WaitForSeconds(Mathf.PI);
						SpawnGlobs ();
						yield return new  WaitForSeconds(Mathf.PI);
					}
					
					waveNumber = 10;
				}
//---Spawnwave end	
			}
			yield return new WaitForSeconds (0.25f);
		}
	}
	
	/// <summary>
	/// Opens the four game-over panels every frame while the flag is set; nothing here closes them.
	/// </summary>
	void Update(){
		if(Globals.gameoverflag){
			Reinforce.SetBool("IsOpen", true);
			GameOverAnim.SetBool("IsOpen", true);
			RestartAnim.SetBool("IsOpen", true);
			QuitAnim.SetBool("IsOpen", true);
		}

	}
//--------------------------SCRIPTS-----------------------------------
	void SpawnPredators(){
		// Random.Range with ints excludes the maximum, so x is one of -4 to 3.
		spawnValue.z = 70;
		spawnValue.y = 0;
		spawnValue.x = Random.Range(-4, 4);
		PoolManager.Pools["BadGuys"].Spawn ("AlienScout", spawnValue, spawnRotation);
	}
	
	/// <summary>
	/// Sets y to -30, which stays in spawnValue until SpawnTyphoons or SpawnPredators resets it to
	/// 0.
	/// </summary>
	void SpawnAlienJets(){
		spawnRotation.y = 0;
		spawnValue.z = -20;
		spawnValue.y = -30;
		Transform alienJets =  PoolManager.Pools["BadGuys"].Spawn("jet", spawnValue, spawnRotation);
		PoolManager.Pools["BadGuys"].Despawn(alienJets.transform, 10f);
		}
	
	void SpawnProbes(){
		spawnRotation.y = 180f;
		spawnValue.z = 70;
		// The spread comes from whatever x the last helper left: after SpawnTyphoons picks 5,
		// probes land between -5 and 5. The height is inherited the same way.
		Vector3 spawnPositionthree = new Vector3 (Random.Range (-spawnValue.x, spawnValue.x), spawnValue.y, spawnValue.z);
		Transform probe =  PoolManager.Pools["BadGuys"].Spawn("probe", spawnPositionthree, spawnRotation);
		PoolManager.Pools["BadGuys"].Despawn(probe.transform, 5f);
	}
	
	void SpawnRocketLaunchers(){
		// Random over x -140 to 140 and z 650 to 840 at y -584, independent of spawnValue.
		Vector3 spawnPositiontwo = new Vector3 (Random.Range (-140f, 140), -584, Random.Range(650f,840));
		Transform rocketlaunch =  PoolManager.Pools["BadGuys"].Spawn("Alien RocketLauncher", spawnPositiontwo, spawnRotation);
		PoolManager.Pools["BadGuys"].Despawn(rocketlaunch.transform, 20f);
	}
	
	/// <summary>
	/// Even i puts the transport at x = 7 and odd i at x = -7. For x = 7 the escorts sit at x -3
	/// and 15, 4 further in z, turned to 180.
	/// </summary>
	void SpawnGlobsTyphs(){
		spawnValue.z = 70;
		if(i%2 == 0){
			spawnValue.x = 7;
		}else{
			spawnValue.x = -7;
		}
		spawnRotation.y = 0;
		Vector3 spawnPositiontwo = new Vector3(spawnValue.x, spawnValue.y, spawnValue.z);
		Transform globe =  PoolManager.Pools["GoodGuys"].Spawn("Globemaster", spawnPositiontwo, spawnRotation);
		PoolManager.Pools["GoodGuys"].Despawn(globe.transform, 5f);
		
		spawnRotation.y = 180f;
		Vector3 spawnPositiontwor = new Vector3 (spawnPositiontwo.x - 10, spawnPositiontwo.y, spawnPositiontwo.z + 4f);
		Transform typhr =  PoolManager.Pools["GoodGuys"].Spawn("TyphoonB", spawnPositiontwor, spawnRotation);
		PoolManager.Pools["GoodGuys"].Despawn(typhr.transform, 5f);
		
		Vector3 spawnPositiontwol = new Vector3 (spawnPositiontwo.x + 8, spawnPositiontwo.y, spawnPositiontwo.z + 4f);
		Transform typhl =  PoolManager.Pools["GoodGuys"].Spawn("TyphoonB", spawnPositiontwol, spawnRotation);
		PoolManager.Pools["GoodGuys"].Despawn(typhl.transform, 5f);
	}
	
	/// <summary>
	/// The left range is -12 to -7 and the right is 6 to 11; y and z are inherited from the last
	/// helper.
	/// </summary>
	void SpawnGlobs(){
		if(iss == true){
			spawnValue.x = Random.Range(-12, -6);
		}
		if(iss == false){
			spawnValue.x = Random.Range(6, 12);
		}
		iss = !iss;
		spawnRotation.y = 0;	
		Transform globe =  PoolManager.Pools["GoodGuys"].Spawn("Globemaster", spawnValue, spawnRotation);
		PoolManager.Pools["GoodGuys"].Despawn(globe.transform, 5f);
	}
	
	/// <summary>
	/// Three transports in a V at z -20: one at x 0 and one 13 to each side, 13 further back.
	/// </summary>
	void SpawnGlobsRev(){
		spawnValue.x = 0;
		spawnValue.z = -20;
		spawnRotation.y = 180f;
			
		Vector3 spawnPositiontwo = new Vector3(spawnValue.x, spawnValue.y, spawnValue.z);
		Transform globe =  PoolManager.Pools["GoodGuys"].Spawn("Globemaster", spawnPositiontwo, spawnRotation);
		PoolManager.Pools["GoodGuys"].Despawn(globe.transform, 5f);
		
		Vector3 spawnPositiontwor = new Vector3(spawnPositiontwo.x - 13, spawnPositiontwo.y, spawnPositiontwo.z - 13);
		Transform glober =  PoolManager.Pools["GoodGuys"].Spawn("Globemaster", spawnPositiontwor, spawnRotation);
		PoolManager.Pools["GoodGuys"].Despawn(glober.transform, 5f);
		
		Vector3 spawnPositiontwol = new Vector3(spawnPositiontwo.x + 13, spawnPositiontwo.y, spawnPositiontwo.z - 13);
		Transform globel =  PoolManager.Pools["GoodGuys"].Spawn("Globemaster", spawnPositiontwol, spawnRotation);
		PoolManager.Pools["GoodGuys"].Despawn(globel.transform, 5f);	
	}
	
	/// <summary>
	/// The left range is x -12 to -1 and the right is 0 to 11. The wingman sits 4 to the right and
	/// 4.7 further in z, and each call replays the typhoons sound.
	/// </summary>
	void SpawnTyphoons(){
		if(iss == true){
			spawnValue.x = Random.Range(-12, 0);
		}
		if(iss == false){
			spawnValue.x = Random.Range(0, 12);
		}
		iss = !iss;
				
		spawnRotation.y = 180f;
		spawnValue.z = 70;
		spawnValue.y = 0;
		Vector3 spawnPositiontwo = new Vector3 (spawnValue.x, spawnValue.y, spawnValue.z);
		Transform typh =  PoolManager.Pools["GoodGuys"].Spawn("TyphoonB", spawnPositiontwo, spawnRotation);
		PoolManager.Pools["GoodGuys"].Despawn(typh.transform, 4f);
		
		Vector3 spawnPositiontwor = new Vector3 (spawnPositiontwo.x + 4, spawnPositiontwo.y, spawnPositiontwo.z + 4.7f);
		Transform typhr =  PoolManager.Pools["GoodGuys"].Spawn("TyphoonB", spawnPositiontwor, spawnRotation);
		PoolManager.Pools["GoodGuys"].Despawn(typhr.transform, 4f);
		
		typhoons.Play();
	}
	
	/// <summary>
	/// Fixed at z 45 in the FireShots pool, using whatever rotation the last spawn set.
	/// </summary>
	void portalOne(){
		PoolManager.Pools ["FireShots"].Spawn ("Scifi portal", new Vector3 (0, 0, 45), spawnRotation);
	}
	
	/// <summary>
	/// Spawned at z 70 with no despawn delay, unlike the other enemy spawns.
	/// </summary>
	void AlienAirTank(){
		PoolManager.Pools ["BadGuys"].Spawn ("AlienAirTank", new Vector3 (0, 0, 70), spawnRotation);
	}
}
