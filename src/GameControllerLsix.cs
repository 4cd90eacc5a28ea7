/*
 * Runs one level's scripted flow. The gameBG coroutine steps a state machine keyed on waveNumber,
 * showing localized dialogue panels and, at its start and end, setting start and calling the ad
 * manager's unlock. Update recycles two pooled terrain pieces: looping start terrain until start
 * is true, then a fixed sequence counted by cnt. Once Globals.EndofLevelGuardian turns false,
 * Update runs a light flash and colour fade into a space-station scene and finally sets waveNumber
 * to 10, which the coroutine picks up for the closing dialogue. The coroutine only moves past a
 * shown panel after moveTut's IsOpen bool reads false again, and this class never sets it false.
 */
using System.Collections;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerLsix : MonoBehaviour
{

	/// <summary>
	/// Index into the dialogue branches; values 0 to 7 pick a translation, and any other value
	/// leaves mTut.text unchanged for those panels.
	/// </summary>
	private int lang;
	public Vector3 spawnValue;
	public int hazardCount;
	public float spawnWait;
	public float startWait;
	public float waveWait;
    public AudioSource background;
	private Vector3 spawnPosition;
	public Text mTut;
	public Animator moveTut;
    public Animator GameOverAnim;
    public Animator RestartAnim;
    public Animator QuitAnim;
	/// <summary>
	/// Dialogue state key with the values 0, 1, 10, 10.3, 10.5 and 11. The == tests on 10.3f and
	/// 10.5f match because the same float literals are assigned.
	/// </summary>
	private float waveNumber;
	private bool iss;
	private int i;
	private bool eng;
	private int select;
	public Quaternion spawnRotation = Quaternion.identity;
	private bool turbLR;
	public GameObject friendlyAlien;
	public Transform terra;
    public Transform terra1;
	/// <summary>
	/// Counts terrain spawns of either piece after start is true, and picks the band in Update's
	/// sequence.
	/// </summary>
	private int cnt;
	/// <summary>
	/// False keeps the two pieces looping start terrain; gameBG sets it true once the first panel
	/// has closed.
	/// </summary>
	private bool start;
	public GameObject main;
	/// <summary>
	/// flashon, fade and gowhite are the three successive phases of the end-of-level lighting
	/// sequence in Update.
	/// </summary>
	private bool flashon;
	private bool fade;
	private bool gowhite;
	private Color fadeC;
	/// <summary>
	/// Working intensity and colour for the main light, seeded from the light in OnLevelWasLoaded
	/// so each ramp starts from the scene's own values.
	/// </summary>
	private float intense;
	public ParticleSystem snow;
	private float timey;
	public ParticleSystem speedlines;
	public GameObject player;
	private AdManagerScript adM;
	public	GameObject ADmanag;
	public AudioSource portalEnter;


	void OnAwake(){
		Globals.level = 6;
	}


	// Use this for initialization
	IEnumerator Start ()
	{
		adM = ADmanag.GetComponent<AdManagerScript>();
		start=false;
		Globals.level = 6;
		spawnRotation.y = 180f;
		// The dialogue coroutine starts only after startWait seconds, and the flags below are
		// reset after that delay.
		yield return new WaitForSeconds(startWait);
		StartCoroutine(gameBG());
		Globals.gameoverflag=false;
		turbLR=true;
		// While EndofLevelGuardian is true, Update runs the terrain branch instead of the lighting
		// sequence.
		Globals.EndofLevelGuardianTwo=true;
		Globals.EndofLevelGuardian=true;
		main =GameObject.FindGameObjectWithTag ("mainlight");
	}

	/// <summary>
	/// Resets all level state and spawns the scene's starting objects; lang is read here, so the
	/// dialogue uses the language stored at load.
	/// </summary>
	void OnLevelWasLoaded(){
		lang = DataStoreScript.data.language;
		speedlines.Play ();
		Globals.gameoverflag=false;
		RenderSettings.fog = true;

		start=false;
		Globals.level = 6;
		spawnRotation.y = 180f;
		Globals.gameoverflag=false;
		turbLR=true;
		Globals.EndofLevelGuardianTwo=true;
		Globals.EndofLevelGuardian=true;
		Globals.gameflag1 = false;
		cnt = 0;
		gowhite = false;
		main =GameObject.FindGameObjectWithTag ("mainlight");
		// Caches the light's current intensity and colour as the starting points for the
		// MoveTowards ramps in Update.
		intense = main.light.intensity;
		fadeC = main.light.color;
		flashon = true;
		// The two pieces start 200 units apart on z (-21 and 179). 179 is also the z where every
		// later recycled piece is placed.
		terra = PoolManager.Pools [ "GoodGuys"].Spawn("TerrainStart2",new Vector3 (-45f, -12f, -21f), Quaternion.identity);
		terra1 = PoolManager.Pools [ "GoodGuys"].Spawn("TerrainStart1",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
		Transform alienObj = PoolManager.Pools["BadGuys"].Spawn("alienGen",new Vector3 (0, 0, 40), Quaternion.Euler(0,180,0));
		alienObj.localScale = new Vector3(0.7f,0.7f,0.7f);


	}
	
	/// <summary>
	/// Polls every 0.25 s and advances waveNumber through 0 → 1, then 10 → 10.3 → 10.5 → 11, with
	/// each step after the first two waiting for the previous panel to close.
	/// </summary>
	IEnumerator gameBG ()
	{
		while (true) {
            // First panel at level start; waveNumber becomes 1 so the panel shows once.
            if (waveNumber == 0 && !Globals.gameoverflag) {
                if (lang == 0) { mTut.text = "Red:  There's the General.\nHe's seems to be looking for something in the fissure.\nDon't let him get away!"; }
                if (lang == 1) { mTut.text = "Красный: Там это генерал. Он , кажется, ищет что-то в трещине . Не позволяйте ему уйти!"; }
                if (lang == 2) { mTut.text = "Rosso : C'è il generale . Sta sembra essere alla ricerca di qualcosa nella fessura . Non lasciare scappare!"; }
                if (lang == 3) { mTut.text = "Rojo: No es el general. Él parece estar buscando algo en la fisura. No dejes que se escape"; }
                if (lang == 4) { mTut.text = "Rot : Es gibt der General. Er scheint zu sein, der Suche nach etwas in der Fissur . Lassen Sie ihn nicht weg"; }
                if (lang == 5) { mTut.text = "红：有一般。他似乎在寻找着什么的裂缝。不要让他跑了"; }
                if (lang == 6) { mTut.text = "赤：一般あります。彼は亀裂で何かを探しているように見えるです。彼は逃げることはできません。"; }
                if (lang == 7) { mTut.text = "الأحمر : هناك في العام . انه يبدو أن تبحث عن شيء ما في الشق . لا تدع له الابتعاد"; }
                moveTut.SetBool("IsOpen", true);
                waveNumber = 1;
                yield return new WaitForSeconds(startWait);
                
            }
            // waveNumber reaches 10 only when Update finishes the fade to white. Unlike the later
            // steps, this one does not wait for a closed panel.
            if (waveNumber == 10 && !Globals.gameoverflag)
            {

                yield return new WaitForSeconds(5f);
                if (lang == 0) { mTut.text = "Ace:  What the hell just happened!\nRed:  That was a transport portal.  We are now in orbit around the earth.  Don't worry my powers can keep you alive.  It looks like the invasion is larger than we thought."; }
                if (lang == 1) { mTut.text = "Ace: Что только что произошло ! Красный: Это был транспорт портал . Мы сейчас на орбите вокруг Земли . Не волнуйтесь мои полномочия могут сохранить вам жизнь . Похоже, что вторжение больше, чем мы думали."; }
                if (lang == 2) { mTut.text = "Ace : Che cosa è successo ! Red : Questo è stato un portale trasporti . Siamo ora in orbita intorno alla terra . Non preoccupatevi miei poteri può tenere in vita . Sembra che l'invasione è più grande di quanto pensassimo ."; }
                if (lang == 3) { mTut.text = "Ace: Lo que acaba de suceder ! Rojo: Ese fue un portal de transporte. Ahora estamos en órbita alrededor de la Tierra . No se preocupen mis poderes puede mantenerte vivo . Parece que la invasión es más grande de lo que pensábamos ."; }
                if (lang == 4) { mTut.text = "Ace: Was gerade passiert ist ! Rot : Das war ein Transportportal. Wir sind nun in der Umlaufbahn um die Erde. Ich meine Kräfte sich keine Sorgen, können Sie am Leben zu halten . Es sieht aus wie die Invasion ist größer als wir dachten."; }
                if (lang == 5) { mTut.text = "王牌：刚刚发生了什么！红：这是一个交通门户。我们现在是在围绕地球的轨道。别担心，我的力量可以让你活着。它看起来像入侵比我们想象的要大。"; }
                if (lang == 6) { mTut.text = "エース：何が起こりました！赤：それは輸送ポータルがありました。私たちは地球を回る軌道に今あります\u200B\u200B。生きているあなたを保つことができます私の力を心配しないでください。侵略は、我々が考えていたよりも大きくなっているように見えます。"; }
                if (lang == 7) { mTut.text = "الآس : ماذا حدث ! الأحمر : وهذا هو بوابة النقل. نحن الآن في مدار حول الأرض . لا تقلق سلطاتي يمكن أن تبقي لكم على قيد الحياة . يبدو أن الغزو أكبر مما كنا نظن ."; }
                moveTut.SetBool("IsOpen", true);
                waveNumber = 10.3f;
                yield return new WaitForSeconds(3f);
            }
            // Waits for the portal dialogue panel to be closed before showing the next one.
            if (waveNumber == 10.3f && !Globals.gameoverflag && !moveTut.GetBool("IsOpen")) {
                yield return new WaitForSeconds(5f);
                if (lang == 0) { mTut.text = "The general is heading towards that large space station, we can still deal the invasion a severe blow if we get to him before he can land.\nCut him off and stop him from landing."; }
                if (lang == 1) { mTut.text = "Общая движется к этой большой космической станции , мы все еще можем бороться вторжения тяжелый удар , если мы получим его , прежде чем он может приземлиться . Вырезать его и остановить его от приземления."; }
                if (lang == 2) { mTut.text = "Il generale si sta dirigendo verso quella grande stazione spaziale , possiamo ancora affrontare l'invasione un duro colpo se si arriva a lui prima che possa atterrare . Lo Tagliare e impedirgli di atterraggio ."; }
                if (lang == 3) { mTut.text = "El general se dirige hacia esa gran estación espacial , todavía podemos hacer frente a la invasión de un duro golpe si llegamos a él antes de que puede aterrizar . Lo interrumpió y le impidió el aterrizaje."; }
                if (lang == 4) { mTut.text = "Der General ist auf diesem großen Raumstation Überschrift , können wir immer noch beschäftigen die Invasion einen schweren Schlag , wenn wir um ihn zu holen , bevor er landen kann . Unterbrach ihn und beenden ihn von der Landung."; }
                if (lang == 5) { mTut.text = "一般是走向的大型空间站，我们还是可以应付的侵袭严重打击，如果我们找到他之前，他可以降落。打断了他，并阻止他降落。"; }
                if (lang == 6) { mTut.text = "彼が上陸する前に、我々は彼に取得する場合、一般的にはその大宇宙ステーションに向かっている、我々はまだ侵略に深刻な打撃を与えることができます。彼をカットオフし、着陸から彼を停止します。"; }
                if (lang == 7) { mTut.text = "الجنرال يتجه نحو تلك المحطة الفضائية الكبيرة ، لا يزال بوسعنا التعامل الغزو ضربة قاسية اذا حصلنا على له قبل أن يتمكن من الهبوط . قطع الطريق عليه و منعه من الهبوط."; }
                moveTut.SetBool("IsOpen", true);
				waveNumber = 10.5f;
                yield return new WaitForSeconds(3f);
            }
            // Final panel; the text is the same for every language.
            if (waveNumber == 10.5f && !Globals.gameoverflag && !moveTut.GetBool("IsOpen")) {
                yield return new WaitForSeconds(5f);
                mTut.text = "Level Complete.\n\nNext Level: Prison Break";
                moveTut.SetBool("IsOpen", true);
                waveNumber = 11;
                yield return new WaitForSeconds(3f);
            }
			// The steps below act only while no panel is open, so the first panel must be closed
			// before terrain changes begin.
			if (!moveTut.GetBool("IsOpen")) {

                // Setting start switches Update from looping start terrain to the counted
                // sequence.
                if (waveNumber == 1 && !Globals.gameoverflag) {
                    start = true;
                    Globals.EndofLevelGuardianTwo = false;
                }
                
                

                // Because the loop keeps polling, unlockFive is called again on every 0.25 s tick
                // while waveNumber stays 11 with the panel closed.
                if (waveNumber == 11 && !Globals.gameoverflag && !moveTut.GetBool("IsOpen"))
                {
                    adM.unlockFive();
                }
			}
			yield return new WaitForSeconds (0.25f);
			
		}

	}

	/// <summary>
	/// Each frame it opens the game-over panels, runs the terrain branch while EndofLevelGuardian
	/// is true, and otherwise runs the lighting sequence.
	/// </summary>
	void Update ()
	{
        // Sets the three IsOpen bools again on every frame for as long as the flag stays true.
        if (Globals.gameoverflag)
        {
            GameOverAnim.SetBool("IsOpen", true);
            RestartAnim.SetBool("IsOpen", true);
            QuitAnim.SetBool("IsOpen", true);
        }
        if (Globals.EndofLevelGuardian)
        {
            // A piece at z <= -218 is replaced by a new pool spawn at z 179, and the field is
            // repointed to it. Before start, cnt is not touched.
            if ((terra.position.z <= -218)&&(!start))
                terra = PoolManager.Pools[ "GoodGuys"].Spawn("TerrainStart1",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
			if(terra1.position.z <= -218 && !start)
                terra1 = PoolManager.Pools [ "GoodGuys"].Spawn("TerrainStart1",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
            
            
            // Each band test sees the z of the piece just spawned (179), so each piece gets at
            // most one respawn per frame. Example: terra recycles at cnt 10, fails cnt<10, passes
            // cnt<12 and gets TerrainFR, and cnt becomes 11.
            if ((terra.position.z <= -218)&&(cnt < 10)&&(start))
            {
                terra= PoolManager.Pools [ "GoodGuys"].Spawn("TerrainFR",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                cnt = cnt + 1;
            }
            if ((terra1.position.z <= -218) && (cnt < 10) && (start))
            {
                terra1 = PoolManager.Pools [ "GoodGuys"].Spawn("TerrainFL",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                cnt = cnt + 1;
            }
            // The upper bound grows by 2 for each band, so the band that applies is set by the
            // shared cnt at the time of the recycle, whichever piece it is.
            if ((terra.position.z <= -218) && (cnt < 12) && (start))
            {
                terra = PoolManager.Pools["GoodGuys"].Spawn("TerrainFR",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                cnt = cnt + 1;
            }
            if ((terra1.position.z <= -218) && (cnt < 12) && (start))
            {
                terra1 = PoolManager.Pools["GoodGuys"].Spawn("TerrainDuck1",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                cnt = cnt + 1;
            }
            if ((terra.position.z <= -218) && (cnt < 14) && (start))
            {
                terra = PoolManager.Pools[ "GoodGuys"].Spawn("TerrainFL",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                cnt = cnt + 1;
            }
            if ((terra1.position.z <= -218) && (cnt < 14) && (start))
            {
                terra1 = PoolManager.Pools[ "GoodGuys"].Spawn("TerrainUp1",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                cnt = cnt + 1;
            }

            if ((terra.position.z <= -218) && (cnt < 16) && (start))
            {
                terra = PoolManager.Pools["GoodGuys"].Spawn("TerrainTurret",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                cnt = cnt + 1;
            }
            if ((terra1.position.z <= -218) && (cnt < 16) && (start))
            {
                terra1 = PoolManager.Pools["GoodGuys"].Spawn("TerrainTurret",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                cnt = cnt + 1;
            }
            if ((terra.position.z <= -218) && (cnt < 18) && (start))
            {
                terra = PoolManager.Pools["GoodGuys"].Spawn("TerrainWorm2",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                cnt = cnt + 1;
            }
            if ((terra1.position.z <= -218) && (cnt < 18) && (start))
            {
                terra1 = PoolManager.Pools["GoodGuys"].Spawn("TerrainFlatPlain",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                cnt = cnt + 1;
            }

            // TerrainWorm1 is the only spawn that also sets Globals.gameflag1.
            if ((terra.position.z <= -218) && (cnt < 20) && (start))
            {
                Globals.gameflag1 = true;
                terra = PoolManager.Pools[ "GoodGuys"].Spawn("TerrainWorm1",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                cnt = cnt + 1;
            }
            if ((terra1.position.z <= -218) && (cnt < 20) && (start))
            {
                terra1 = PoolManager.Pools[ "GoodGuys"].Spawn("TerrainFlatPlain",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                cnt = cnt + 1;
            }

            if ((terra.position.z <= -218) && (cnt < 22) && (start))
            {
                terra = PoolManager.Pools[ "GoodGuys"].Spawn("TerrainPotal1",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                cnt = cnt + 1;
			}
            if ((terra1.position.z <= -218) && (cnt < 22) && (start))
            {
                terra1 = PoolManager.Pools[ "GoodGuys"].Spawn("TerrainFlatPlain",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                cnt = cnt + 1;
			}

            // From cnt 22 on, cnt stops growing, and the two pieces keep recycling as
            // TerrainPotal1 and TerrainFlatPlain.
            if ((terra.position.z <= -218) && (cnt > 21) && (start))
            {
                terra = PoolManager.Pools[ "GoodGuys"].Spawn("TerrainPotal1",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
                
            }
            if ((terra1.position.z <= -218) && (cnt > 21) && (start))
            {
                terra1 = PoolManager.Pools[ "GoodGuys"].Spawn("TerrainFlatPlain",new Vector3 (-45f, -12f, 179f), Quaternion.identity);
			}


            // When the player object is inactive, both pieces' animations and the speed lines are
            // stopped.
            if (!player.activeInHierarchy)
            {
                terra.animation.Stop();
                terra1.animation.Stop();
				speedlines.Stop();
            }
        }

        // Lighting sequence: flash to 8, swap to the station scene, fade to 4 with a green tint,
        // then drift to white.
        if (!Globals.EndofLevelGuardian){

			// portalEnter.Play is called on every frame of the flash. From a starting intensity of
			// 1, the rise to 8 at 20/s takes 0.35 s.
			if (flashon) {
				portalEnter.Play();
				intense =Mathf.MoveTowards(intense, 8.0f, (20 * Time.deltaTime));
				main.light.intensity =intense;
			}
			// MoveTowards returns the target exactly when it arrives, so this equality test is
			// reached.
			if ( intense == 8.0f) 
            {
				speedlines.Stop();
                PoolManager.Pools["GoodGuys"].Despawn(terra1);
                PoolManager.Pools["GoodGuys"].Despawn(terra);
				snow.Stop();
				background.Stop();
				// The swap happens once: flashon turns false, so intensity never rises back to 8.
				PoolManager.Pools[ "GoodGuys"].Spawn("Space station",new Vector3 (0, 0, 0), Quaternion.Euler (0, 0, 0));
				RenderSettings.fog = false;
				flashon = false;
				fade = true;
			}
			// This runs in the same frame as the swap, so intensity drops below 8 right away.
			if(fade)
			{
				intense =Mathf.MoveTowards(intense, 4.0f, (4 * Time.deltaTime));
				main.light.intensity =intense;
				// A colour channel is at most 1 from its target, so at 2/s the colour settles
				// within 0.5 s. The intensity drop from 8 to 4 at 4/s takes 1 s, so the colour is
				// in place first.
				fadeC.r =Mathf.MoveTowards(fadeC.r, 0.2157f, (2 * Time.deltaTime));
				fadeC.g =Mathf.MoveTowards(fadeC.g, 0.9255f, (2 * Time.deltaTime));
				fadeC.b =Mathf.MoveTowards(fadeC.b, 0.5725f, (2 * Time.deltaTime));
				main.light.color =fadeC;
				// The phase ends on intensity alone; the colour has already been reached, as
				// traced above.
				if (intense == 4.0f){
					fade = false;
					gowhite = true;
				}
			}
			if (gowhite) {
				intense =Mathf.MoveTowards(intense, 0.75f, (4 * Time.deltaTime));
				main.light.intensity =intense;
				// At 0.2/s, red climbing from 0.2157 takes about 3.9 s, well after intensity
				// reaches 0.75 (about 0.8 s from 4 at 4/s).
				fadeC.r =Mathf.MoveTowards(fadeC.r, 1.0f, (0.2f * Time.deltaTime));
				fadeC.g =Mathf.MoveTowards(fadeC.g, 1.0f, (0.2f * Time.deltaTime));
				fadeC.b =Mathf.MoveTowards(fadeC.b, 1.0f, (0.2f * Time.deltaTime));
				main.light.color =fadeC;
				// The phase ends only when all three channels are exactly 1. Setting waveNumber to
				// 10 hands control to gameBG's closing dialogue.
				if (fadeC.r == 1.0f && fadeC.g == 1.0f && fadeC.b == 1.0f){
					gowhite = false;
					waveNumber = 10;
				}
			}
		}
	}
}
