/*
 * Drives the pause panel. ShowQPause sets the game state to PAUSE, shows the panel, and syncs the
 * slider and the music icons. PauseBtnResponse reads the clicked name from BtnClick.btnName and
 * handles the Resume, music and Exit buttons. The slider holds the sensitivity minus 0.1, and 0.1
 * is added back whenever the value is written.
 */
using UnityEngine;

public class PauseUI : MonoBehaviour
{
    public GameObject qPause;

    public GameObject musicOff;
    public GameObject musicOn;
    public UISlider sensitivity;
    GameState preState;

    public TweenScale ts;

    public static PauseUI pauseUIScript;

    void Start()
    {
        pauseUIScript = this;
        qPause.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowQPause()
    {
        ts.ResetToBeginning();
        ts.Play();

        // The slider and the setting differ by 0.1, so a sensitivity of 0.6 shows on the slider as
        // 0.5.
        sensitivity.sliderValue = GameR.sensitivityValue - 0.1f;
        preState = GameR.gameState;
        GameR.SetGameState(GameState.PAUSE);
        qPause.SetActiveRecursively(true);

        // Only one of the two music icons is visible: the one that matches GameR.bSound.
        if (GameR.bSound)
        {
            musicOff.SetActiveRecursively(false);
            musicOn.SetActiveRecursively(true);
        }
        else
        {

            musicOff.SetActiveRecursively(true);
            musicOn.SetActiveRecursively(false);
        }

    }

    public void OnSensitivityQPause()
    {
        GameR.sensitivityValue = 0.1f + sensitivity.sliderValue;

    }

    public void PauseBtnResponse()
    {
        string btnName = BtnClick.btnName;
        if("Resume".Equals(btnName))
        {
            qPause.SetActiveRecursively(false);
            GameR.SetSensitivityValue(sensitivity.sliderValue + 0.1f);
            PlayUI.playUIScript.ShowPlay(true);
        }else if ("MOff".Equals(btnName))
        {
            musicOff.SetActiveRecursively(false);
            musicOn.SetActiveRecursively(true);
            GameR.bSound = true;
        }else if ("MOn".Equals(btnName))
        {
            GameR.bSound = false;
            musicOff.SetActiveRecursively(true);
            musicOn.SetActiveRecursively(false);
        }
        else if ("Exit".Equals(btnName))
        {
            // Exit clears the round's objects, effects and map and saves the sensitivity before
            // loading the UI scene.
            GameR.gameManager.AddYDCount();
            GameR.gameManager.ClearAll();
            GameR.gameManager.ClearEffect();
            GameR.gameManager.ClearMap();
            
            qPause.SetActiveRecursively(false);
            GameR.SetSensitivityValue(sensitivity.sliderValue + 0.1f);
            ProgressUI.progressUIScript.ShowProgressUIloadUIScene();
        }
    }
}
