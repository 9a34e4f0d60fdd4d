/*
 * Shows the splash scene for four seconds via a coroutine started in Start, then loads the scene
 * named in MainMenuScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {

	public string MainMenuScene;

	public void Start() 
	{
		StartCoroutine(WaitSplash());
	}

	public void StartGame() 
	{
		SceneManager.LoadScene(MainMenuScene);
	}

IEnumerator WaitSplash() 
	{
		yield return new WaitForSeconds(4f);
		StartGame();
	}
}
