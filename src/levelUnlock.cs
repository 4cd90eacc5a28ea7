/*
 * Makes the level two to five buttons clickable for each level whose unlock flag is set in
 * DataStoreScript.data, both at Start and after each scene load. It only ever enables buttons, so
 * a button that is locked in the scene stays locked until its flag is set.
 */
using UnityEngine;

public class levelUnlock : MonoBehaviour {
    public UnityEngine.UI.Button butTwo;
    public UnityEngine.UI.Button butThree;
    public UnityEngine.UI.Button butFour;
    public UnityEngine.UI.Button butFive;

    // Use this for initialization
    void Start () {
        if(DataStoreScript.data.levelTwoUL){
            butTwo.interactable = true;
        }
        if(DataStoreScript.data.levelThreeUL){
            butThree.interactable = true;
        }
        if(DataStoreScript.data.levelFourUL){
            butFour.interactable = true;
        }
        if(DataStoreScript.data.levelFiveUL){
            butFive.interactable = true;
        }
    }
    /// <summary>
    /// Unity calls this after a scene finishes loading; it repeats the Start checks so flags set
    /// since then take effect.
    /// </summary>
    void OnLevelWasLoaded() {
       
        if(DataStoreScript.data.levelTwoUL){
            butTwo.interactable = true;
        }
        if(DataStoreScript.data.levelThreeUL){
            butThree.interactable = true;
        }
        if(DataStoreScript.data.levelFourUL){
            butFour.interactable = true;
        }
        if(DataStoreScript.data.levelFiveUL){
            butFive.interactable = true;
        }
    }

}
