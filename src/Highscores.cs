using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The highscore list, fastest first. Saved with PlayerPrefs so the start menu's panel lists what
/// the puzzle submitted.
/// </summary>
public class Highscores : MonoBehaviour
{
    public Highscore[] highscoresList = new Highscore[0];
    public Text highscoresText;

    /// <summary>
    /// Reads the saved list, one "score username" entry a line.
    /// </summary>
    void Start()
    {
        highscoresList = PlayerPrefs.GetString("highscores").Split('\n', System.StringSplitOptions.RemoveEmptyEntries)
            .Select(line => line.Split(' ', 2))
            .Select(entry => new Highscore(entry[1], float.Parse(entry[0])))
            .ToArray();
        ShowHighscores();
    }

    /// <summary>
    /// score is the seconds the round took, so a lower score ranks higher.
    /// </summary>
    public void AddNewHighscore(string username, int score)
    {
        highscoresList = highscoresList.Append(new Highscore(username, score)).OrderBy(h => h.score).ToArray();
        PlayerPrefs.SetString("highscores", string.Join("\n", highscoresList.Select(h => h.score + " " + h.username)));
        ShowHighscores();
    }

    void ShowHighscores()
    {
        highscoresText.text = string.Join("\n", highscoresList.Select(h => h.username + " " + h.score));
    }
}
