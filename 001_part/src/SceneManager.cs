/*
 * Switches between the start menu and the play view by activating and deactivating five
 * GameObjects assigned in the inspector. Element 0 is the menu, and elements 1 to 4 make up the
 * play view. Each switch reapplies the sound setting stored under "Sound", where 0 means unmuted.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour 
{
    public GameObject[] gameOb = new GameObject[5];
	// Use this for initialization
	void Start () 
    {
        ActivateStartScene();
	}

    public void ActivateStartScene() 
    {
        gameOb[0].SetActive(true);
        gameOb[1].SetActive(false);
        gameOb[2].SetActive(false);
        gameOb[3].SetActive(false);         
        gameOb[4].SetActive(false);

        // GetInt returns 0 for a missing key, so sound starts unmuted.
        if(PlayerPrefs.GetInt("Sound") == 0)
            gameOb[0].GetComponent<MainMenu>().MakeUnmuteSound();
        else
            gameOb[0].GetComponent<MainMenu>().MakeMuteSound();
    }

    public void ActivatePlayScene() 
    {
        gameOb[0].SetActive(false);
        gameOb[1].SetActive(true);
        gameOb[2].SetActive(true);
        gameOb[3].SetActive(true);
        gameOb[4].SetActive(true);
        // Entering play clears the level-completed flag and zeroes the score on element 1.
        gameOb[1].GetComponent<CheckPlayerAtTarget>()._bLevelCompleted = false;
        
        if(PlayerPrefs.GetInt("Sound") == 0)
            gameOb[1].GetComponent<SoundManager>().MakeUnMute();
        else
            gameOb[1].GetComponent<SoundManager>().MakeMute();
        
        gameOb[1].GetComponent<GameManager>().mi_score = 0;
    }

}
