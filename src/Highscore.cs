/*
 * Serializable pair of a player name and a float score.
 */
using UnityEngine;

[System.Serializable]
public struct Highscore
{
    public string username;
    public float score;

    public Highscore(string _username, float _score)
    {
        username = _username;
        score = _score;
    }
}
