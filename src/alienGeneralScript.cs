/*
 * Drives a large alien ship according to the level number copied from Globals.level. On level 5 it
 * rides along with the BigShip-tagged object and then flies to a fixed point. On level 6 it starts
 * its engines once. On level 7 it follows and faces the player while a 20-second on-screen
 * countdown runs before targets is shown. Start covers the first activation and OnSpawned repeats
 * the setup on each reuse from a PoolManager pool, so per-run state must be reset in both. The
 * small methods switch animators and particles, play sounds, spawn pooled effects and despawn the
 * ship.
 */
using UnityEngine;
using PathologicalGames;

public class alienGeneralScript : MonoBehaviour {
    public ParticleSystem bigEngine;
    /// <summary>
    /// On level 5, true starts the flight to (0, 0, 40); Start and OnSpawned clear it.
    /// </summary>
    public bool moveit;
    /// <summary>
    /// Becomes true once the level 5 flight starts, which stops the per-frame snapping to bigship.
    /// </summary>
    public bool unp;
    /// <summary>
    /// The object the ship places itself against: the BigShip-tagged object, replaced by the
    /// Player-tagged object on level 7.
    /// </summary>
    GameObject bigship;
    public ParticleSystem littleengs;
    public Animator subship;
    public Animator main;
    public Animator cannon;
    public int level;
    /// <summary>
    /// Limits the level 6 engine start to one call per spawn.
    /// </summary>
    private bool playone;
   private Vector3 thispos;
   private Quaternion faceRotation;
   private Quaternion buf;
   private UnityEngine.UI.Text texty;
   private GameObject warningText;
   public GameObject targets;
   /// <summary>
   /// Time.timeSinceLevelLoad taken at Start or OnSpawned; the level 7 countdown measures elapsed
   /// seconds from it.
   /// </summary>
   private float starttime;
   private float nowtime;
   /// <summary>
   /// Keeps the level 7 countdown updating; cleared after 22 seconds so the last message stays on
   /// screen.
   /// </summary>
   private bool countdown;
   private Vector3 spawnValue;

    public AudioSource away;
    public AudioSource arrive;

    // Use this for initialization
    void Start () {
        starttime = Time.timeSinceLevelLoad;
        moveit = false;
        unp=false;
        bigship = GameObject.FindGameObjectWithTag("BigShip");
        warningText = GameObject.FindGameObjectWithTag("WarningText");
        level = Globals.level;
        playone=true;
        countdown=true;
        // targets stays hidden until the countdown passes 20 seconds; ships without it skip this
        // step.
        if(targets){
        targets.SetActive(false);
        }



        if(level==7){
           main.enabled=true;
            bigship = GameObject.FindGameObjectWithTag("Player");
            subship.SetBool("Idle",true);
            main.SetBool("Lvl7",true);
            bigEngine.Play();
              texty = warningText.GetComponent<UnityEngine.UI.Text>();
            texty.text="Reinforcements in: 20"; 
        }
    }

   /// <summary>
   /// PoolManager calls this on each spawn from a pool, so it resets what Start set; bigship is
   /// refetched only on level 7, and other levels keep the reference found in Start.
   /// </summary>
   private void OnSpawned(){
        starttime = Time.timeSinceLevelLoad;
        countdown=true;
        moveit = false;
        unp=false;
        level = Globals.level;
        if(level==7){
            targets.SetActive(false);
        }
        // Rearms playone so Update can start the engines again for this spawn.
        if(level==6){
            subship.SetBool("Idle",true);
            littleengs.Play();
            playone=true;
        }
        if(level == 7)
        {
           main.enabled=true;
            bigship = GameObject.FindGameObjectWithTag("Player");
            subship.SetBool("Idle",true);
            main.SetBool("Lvl7",true);
            bigEngine.Play();
            warningText = GameObject.FindGameObjectWithTag("WarningText");
             texty = warningText.GetComponent<UnityEngine.UI.Text>();
            texty.text="Reinforcements in: 20"; 
        }
    
   }



   


	
	//carrier moves into position
    void Update() {
        if (level == 5)
        {
            if (!unp)
            {
                // Until the flight starts, the ship is pinned each frame 85.6 units further on
                // world z and 2.6 units above the big ship, yawed 180 degrees and pitched to 345
                // relative to it.
                transform.position = bigship.transform.position + new Vector3(0f, 2.6f, 85.6f);
                transform.rotation = bigship.transform.rotation * Quaternion.Euler(345f, 180f, 0f);
            }


            if (moveit)
            {
                littleengs.Play();
                unp = true;
                subship.SetBool("Idle",true);
                // Moves at 5 units and turns at 5 degrees per second; MoveTowards lands exactly on
                // its target, which lets the equality test below succeed.
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(0f, 0f, 40f), 5f * Time.deltaTime);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0f, 180f, 0f), 5f * Time.deltaTime);
            }

            // Once arrived, engineOn runs on every following frame, setting the same flag and
            // calling Play again each time.
            if (transform.position == new Vector3(0f, 0f, 40f))
            {
                engineOn();
            }
        }

        // Fires on the first frame where the guardian flag is false; playone blocks repeats until
        // the next OnSpawned.
        if(level == 6  && !Globals.EndofLevelGuardianTwo && playone)
        {
            engineOn();
            playone=false;     
        }
        if(level==7)
        {
           // Only x follows the target, at up to 10 units per second; y and z stay as they are.
           thispos = transform.position;
           thispos.x=Mathf.MoveTowards(thispos.x,bigship.transform.position.x,(10f*Time.deltaTime));
           transform.position=thispos;
           
           // The extra 180-degree yaw turns the ship's back toward the target; turning is capped
           // at 50 degrees per second.
           faceRotation = Quaternion.LookRotation(bigship.transform.position - transform.position);
           buf = faceRotation * Quaternion.Euler(0, 180, 0);
           transform.rotation = Quaternion.RotateTowards(transform.rotation, buf, (50*Time.deltaTime));
  

           //countdown for reinforcements
           if((Time.timeSinceLevelLoad - starttime)>1&&countdown){
             texty.text="Reinforcements in: 19"; 
             if((Time.timeSinceLevelLoad - starttime)>2){
               texty.text="Reinforcements in: 18"; 
               if((Time.timeSinceLevelLoad - starttime)>3){
                texty.text="Reinforcements in: 17"; 
                if((Time.timeSinceLevelLoad - starttime)>4){       
                 texty.text="Reinforcements in: 16"; 
                 if((Time.timeSinceLevelLoad - starttime)>5){
                   texty.text="Reinforcements in: 15"; 
                   if((Time.timeSinceLevelLoad - starttime)>6){
                     texty.text="Reinforcements in: 14";
                     if((Time.timeSinceLevelLoad - starttime)>7){
                      texty.text="Reinforcements in: 13"; 
                      if((Time.timeSinceLevelLoad - starttime)>8){
                        texty.text="Reinforcements in: 12"; 
                        if((Time.timeSinceLevelLoad - starttime)>9){
                          texty.text="Reinforcements in: 11"; 
                          if((Time.timeSinceLevelLoad - starttime)>10){
                            texty.text="Reinforcements in: 10";
                            if((Time.timeSinceLevelLoad - starttime)>11){
                             texty.text="Reinforcements in: 9";  
                             if((Time.timeSinceLevelLoad - starttime)>12){
                               texty.text="Reinforcements in: 8"; 
                               if((Time.timeSinceLevelLoad - starttime)>13){
                                 texty.text="Reinforcements in: 7";  
                                 if((Time.timeSinceLevelLoad - starttime)>14){
                                   texty.text="Reinforcements in: 6"; 
                                   if((Time.timeSinceLevelLoad - starttime)>15){
                                     texty.text="Reinforcements in: 5"; 
                                     if((Time.timeSinceLevelLoad - starttime)>16){
                                       texty.text="Reinforcements in: 4"; 
                                       if((Time.timeSinceLevelLoad - starttime)>17){
                                         texty.text="Reinforcements in: 3"; 
                                         if((Time.timeSinceLevelLoad - starttime)>18){
                                           texty.text="Reinforcements in: 2"; 
                                           if((Time.timeSinceLevelLoad - starttime)>19){
                                             texty.text="Reinforcements in: 1";  
                                             if((Time.timeSinceLevelLoad - starttime)>20){
                                               texty.text="Reinforcements\nArrived"; 
                                               targets.SetActive(true);
                                                 // From 22 seconds countdown is cleared, the whole
                                                 // block stops running and the missile hint remains.
                                                 if((Time.timeSinceLevelLoad - starttime)>22){
                                                  texty.text="Use guided missiles!!";
                                                  countdown=false; 
                                                 }
                                             }
                                           }
                                         }
                                       }
                                     }
                                   }
                                 }
                               }
                             }
                            }
                          }
                        }
                      }
                    }
                 }
               }
             } 
           }
           }
         }

        }
    }

    /// <summary>
    /// Enables the main animator and sets fastForward before starting the big engine particles;
    /// levels 5 and 6 reach it from Update.
    /// </summary>
    void engineOn(){
        main.enabled=true;
        main.SetBool("fastForward",true);
        bigEngine.Play();
    }

    /// <summary>
    /// Clears the guardian flag before returning the ship to the BadGuys pool, so a later level 6
    /// spawn can start its engines.
    /// </summary>
    void despawnit() {
        Globals.EndofLevelGuardianTwo = false;
        PoolManager.Pools["BadGuys"].Despawn(transform);
    }
    /// <summary>
    /// Invoked 4 seconds after SpawnTyphoons; ends the level as despawnit does.
    /// </summary>
    void endgame() {
        despawnit();
    }
    void engineOff(){
        bigEngine.Stop();
        littleengs.Play();
    }

    /// <summary>
    /// Hands animation from the main animator over to the cannon animator.
    /// </summary>
    void mainOff(){
        main.enabled=false;
        cannon.enabled=true;
    }


    /// <summary>
    /// The blast appears 5 units further on world z and is parented to the ship so it moves with
    /// it.
    /// </summary>
    void pop(){
        Transform obj = PoolManager.Pools["FireShots"].Spawn("ALienBigBang", new Vector3(transform.position.x,transform.position.y,transform.position.z+5), transform.rotation); 

        obj.parent = transform;
    }
    void popCrash(){
      
       

      // Three blasts at y = -13, at x - 1, x and x + 1 below the ship.
      PoolManager.Pools["FireShots"].Spawn("SpaceBigBang", new Vector3(transform.position.x,-13f,transform.position.z), Quaternion.identity); 
      PoolManager.Pools["FireShots"].Spawn("SpaceBigBang", new Vector3(transform.position.x+1f,-13f,transform.position.z), Quaternion.identity); 
      PoolManager.Pools["FireShots"].Spawn("SpaceBigBang", new Vector3(transform.position.x-1f,-13f,transform.position.z), Quaternion.identity); 
    }

    void SpawnTyphoons(){
       // TyphoonB appears at (0, -20, -20) and returns to its pool after 4 seconds, the same delay
       // after which endgame despawns this ship.
       Transform clone = PoolManager.Pools["GoodGuys"].Spawn("TyphoonB", new Vector3(0f,-20f,-20), Quaternion.identity); 

          PoolManager.Pools["GoodGuys"].Despawn( clone,4.0f);

        Invoke("endgame",4.0f);
    }

    void escape(){
        away.Play();
    }

    void intro(){
        arrive.Play();
    }
}
