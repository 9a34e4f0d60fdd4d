/*
 * Runs a puzzle round: Escape toggles pause through Time.timeScale, the score follows the timer,
 * and when all nine Card flags hold it sends Finnish and shows the win screen. Buttons call the
 * public methods to restart, go home, submit a highscore under the typed name, rate the game or
 * toggle sound through the static BGMusic.muted flag that other scenes and scripts read too.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    private string username;

    public Timer timerScore;
    private int score;

    public Highscores highscoreObj;

    public GameObject winScreen;
    public GameObject pauseScreen;
    public GameObject pauseButton;
    public GameObject applyButton;
    public GameObject inputField;

    public GameObject SoundOnButton;
    public GameObject SoundOffButton;

    public PlayAdUnity gameManager;

    public bool winCondition = false;

    void Start()
    {
      // BGMusic.muted is static and survives scene loads, so the buttons are set from it rather
      // than from scene defaults.
      if (BGMusic.muted == true)
		{
			SoundOffButton.SetActive(true);
			SoundOnButton.SetActive(false);
		}
		else
		{
			SoundOffButton.SetActive(false);
			SoundOnButton.SetActive(true);
		}
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Pause is read from the time scale itself: exactly 1 pauses, anything else unpauses.
            if (Time.timeScale == 1f)
                PauseGame();
            else
                UnPauseGame();
        }

        // The cast truncates toward zero, e.g. a timer value of 12.7 gives a score of 12.
        score = (int)timerScore.t;

        if(Card1.flag == true && Card2.flag == true && Card3.flag == true && Card4.flag == true && Card5.flag == true 
        && Card6.flag == true && Card7.flag == true && Card8.flag == true && Card9.flag == true )
            winCondition = true;
        else 
            winCondition = false;

       if (winCondition)
       {
            // Calls a method named Finnish on this GameObject's components, and repeats on every
            // frame the win holds.
            SendMessage("Finnish");
            pauseButton.SetActive(false);
            winScreen.SetActive(true);
    
       }
    }
        public void Restart()
        {
            // Time.timeScale is global and outlives the scene, so it is restored before loading or
            // the new scene would start frozen.
            Time.timeScale = 1f;
            ResetGame();
            SceneManager.LoadScene("Scena1");
        }
        public void Home()
        {
            Time.timeScale = 1f;
            ResetGame();
            SceneManager.LoadScene("Scena2");
        }

        public void ResetGame()
        {
            pauseButton.SetActive(true);
            pauseScreen.SetActive(false);
            // Each restart or return home offers an ad; PlayAdUnity shows one only when it is
            // ready.
            gameManager.ShowAd();
            applyButton.GetComponent<Button>().interactable = true;
            inputField.GetComponent<InputField>().interactable = true;
            winScreen.SetActive(false);
        }

        public void GetUsername(string newText)
        {
            // Stored for SetHighscore; username stays null if the input field never reports text.
            username = newText;
        }

        public void SetHighscore()
        {
            // Submits the truncated timer score, then locks the name input and apply button so one
            // win submits once until ResetGame unlocks them.
            highscoreObj.AddNewHighscore(username, score);
            applyButton.GetComponent<Button>().interactable = false;
            inputField.GetComponent<InputField>().interactable = false;
        }

        public void rateMe()
        {
            Application.OpenURL ("market://details?id=com.CyviTor.CarPuzzleGame");
        }

        public void PauseGame()
        {
            pauseScreen.SetActive(true);
            pauseButton.SetActive(false);

            // With scale 0, Update still runs, so Escape can still unpause.
            Time.timeScale = 0f;
        }
        public void UnPauseGame()
        {
            pauseScreen.SetActive(false);
            pauseButton.SetActive(true);

            Time.timeScale = 1f;
        }

        public void SoundOff()
        {
            BGMusic.muted = true;
            SoundOffButton.SetActive(true);
            SoundOnButton.SetActive(false);
        }
        public void SoundOn()
        {
            BGMusic.muted = false;
            SoundOffButton.SetActive(false);
            SoundOnButton.SetActive(true);
        }

}
