/*
 * Plays a three-phase lighting effect on the scene's main light once flash is called: brighten to
 * intensity 2, then fade to 1.5 while tinting toward a warm color and swapping the prisoner
 * particles, then drop to 0.7 while moving the color to white. Start and OnLevelWasLoaded read the
 * light's current intensity and color into the working values, so each phase carries on from where
 * the last one stopped.
 */
using UnityEngine;

public class CageFuncs : MonoBehaviour
{
	public GameObject main;
	private bool flashon;
	private bool fade;
	private bool gowhite;
	private Color fadeC;
	private float intense;
	public ParticleSystem prisoners;
	public ParticleSystem freePrisoners;
	public ParticleSystem blast;
	private bool run;

	void OnLevelWasLoaded(){
		gowhite = false;
		main = GameObject.FindGameObjectWithTag ("mainlight");
		intense = main.light.intensity;
		fadeC = main.light.color;
		flashon = true;
		run = false;
	}

	// Use this for initialization
	void Start ()
	{
		run = false;
		gowhite = false;
		main = GameObject.FindGameObjectWithTag ("mainlight");
		intense = main.light.intensity;
		fadeC = main.light.color;
		flashon = true;
		run = false;
		}
	
	// Update is called once per frame
	void Update ()
	{
				if (run) {
						if (flashon) {
								// MoveTowards lands exactly on its target, so the equality checks
								// below do match; from 0.5, reaching 2 at 3 per second takes 0.5
								// seconds.
								intense = Mathf.MoveTowards (intense, 2f, 3f * Time.deltaTime);
								main.light.intensity = intense;
						}
						Debug.Log (main.light.intensity);
						// Once the fade phase lowers intense below 2 this stops matching, so the
						// particle switch happens in one frame only.
						if (intense == 2f) {
								prisoners.Stop ();
								flashon = false;
								fade = true;
								prisoners.Stop ();
								freePrisoners.Play ();
				
						}
						if (fade) {
								intense = Mathf.MoveTowards (intense, 1.5f, 4f * Time.deltaTime);
								main.light.intensity = intense;
								fadeC.r = Mathf.MoveTowards (fadeC.r, .8588f, 1f * Time.deltaTime);
								fadeC.g = Mathf.MoveTowards (fadeC.g, .7608f, 1f * Time.deltaTime);
								fadeC.b = Mathf.MoveTowards (fadeC.b, .2588f, 1f * Time.deltaTime);
								main.light.color = fadeC;
								if (intense == 1.5f) {
										fade = false;
										gowhite = true;
					
								}
				
						}
						if (gowhite) {
								intense = Mathf.MoveTowards (intense, .7f, 20f * Time.deltaTime);
								main.light.intensity = intense;
								fadeC.r = Mathf.MoveTowards (fadeC.r, 1f, 2f * Time.deltaTime);
								fadeC.g = Mathf.MoveTowards (fadeC.g, 1f, 2f * Time.deltaTime);
								fadeC.b = Mathf.MoveTowards (fadeC.b, 1f, 2f * Time.deltaTime);
								main.light.color = fadeC;
								// The sequence ends only when every color channel reaches 1, and
								// intensity moves independently of the color.
								if (fadeC.r == 1f && fadeC.g == 1f && fadeC.b == 1f) {
										gowhite = false;
										run = false;
					
								}
					
				
						}
						
				}
	}

	void flash() {
		// Only starts the sequence; Update carries it out over the following frames.
		run = true;
		blast.Play ();
		
	}
}
