/*
 * Drives the start menu: it toggles between the start, highscores and quit panels, loads the game
 * scene, opens the store page, and switches sound through the static BGMusic.muted flag shared
 * with the game scene. Escape opens the quit panel or, if it is already shown, closes it again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

    public class Home : MonoBehaviour
    {
        public GameObject startScreen;
        public GameObject highscoresScreen;

        public GameObject quitScreen;

        public GameObject SoundOnButton;
        public GameObject SoundOffButton;

        void Start()
        {
            // Shows the button that matches the current mute state, which can have been changed in
            // another scene.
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
                // activeInHierarchy is false if the panel or any parent is inactive, so a hidden
                // parent makes Escape open the quit panel.
                if (quitScreen.activeInHierarchy == true)
                    BackToGame();
                else
                    QuitGameScreen();
            }
        }

        public void Go()
        {
            // Scene name must match the one in the build settings, as GameManager's Restart uses.
            SceneManager.LoadScene("Scena1");
        }

        public void HighscoresButton()
        {
            startScreen.SetActive(false);
            highscoresScreen.SetActive(true);
        }
        public void BackButton()
        {
            startScreen.SetActive(true);
            highscoresScreen.SetActive(false);
        }

        public void rateMe()
        {
            Application.OpenURL ("market://details?id=com.CyviTor.CarPuzzleGame");
        }

        public void SoundOff()
        {
            // Only the static flag changes here; BGMusic applies it to the AudioSource on its next
            // Update, and Draggable reads it before each sound.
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

        /// <summary>
        /// Hides the start and highscores panels while the quit panel is up so only one is shown.
        /// </summary>
        public void QuitGameScreen()
        {
            quitScreen.SetActive(true);
            startScreen.SetActive(false);
            highscoresScreen.SetActive(false);
        }

        public void QuitGame()
        {
            Debug.Log("konieeeec");
            // Application.Quit is ignored in the Unity editor, so only the log shows there.
            Application.Quit();
        }
        public void BackToGame()
        {
            // Always returns to the start panel, even when the highscores panel was open before
            // Escape.
            quitScreen.SetActive(false);
            startScreen.SetActive(true);
        }
    }
