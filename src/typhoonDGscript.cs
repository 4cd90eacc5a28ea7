using UnityEngine;

public class typhoonDGscript : MonoBehaviour
{
    public ParticleSystem shots;
    public AudioSource cannon;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Particles and sound start together here; shootNo stops both as a pair.
    /// </summary>
    void shootGo()
    {
        shots.Play();
        cannon.Play();
    }
    void shootNo()
    {
        shots.Stop();
        cannon.Stop();
    }
}
