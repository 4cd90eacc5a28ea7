/*
 * Swaps visible panels by clearing IsOpen on one Animator and setting it on another.
 */
using UnityEngine;

public class NextPage : MonoBehaviour {
    public Animator thisOne;
    public Animator nextOne;
  

    public void NpClick() {

        thisOne.SetBool("IsOpen", false);
        nextOne.SetBool("IsOpen", true);
    }
}
