/*
 * Shows elapsed time since Start as minutes:seconds in two texts each frame until Finnish freezes
 * it and turns the main text red.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public Text timerText;
	public Text winTimeText;
	public float t;

	private float startTime;
	private bool finished = false;
	
	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (finished) return;
		t = Time.time - startTime;

		string minutes = ((int) t / 60 ).ToString();
		// Seconds are not zero-padded, so 65 seconds reads 1:5.
		string seconds = Mathf.Floor(t % 60f).ToString("f0");

		timerText.text = minutes + ":" + seconds;
		winTimeText.text = minutes + ":" + seconds;
	}

	public void Finnish()
	{
		finished = true;
		timerText.color = Color.red;

	}
	
}
