/*
 * Closes the credits panel five seconds after its IsOpen flag turns true and opens the main panel;
 * open rearms the timer for the next showing.
 */
using UnityEngine;

public class creditsscript : MonoBehaviour {
   
    public Animator credits;
    public Animator main;
    private bool open;
    private float timet;
	// Use this for initialization
	void Start () {
        open=true;
	}
	
	// Update is called once per frame
	void Update () {
        if(credits.GetBool("IsOpen")){
            if(open){
               
               timet = Time.time+5;
                open=false;   
            }
            if(Time.time>timet){
                open=true;
                credits.SetBool("IsOpen",false);
                main.SetBool("IsOpen",true);
            }
        }
	}
}
