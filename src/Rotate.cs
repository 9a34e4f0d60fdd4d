/*
 * Sets a random starting quarter-turn about z, then adds 90 degrees per Rotation call, playing a
 * sound unless muted.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

	
	public AudioSource rotSound;
	private int randomizer;
	private Vector3 rotator;
	private int randomArc;

	// Use this for initialization
	void Start () {
		// Integer range excludes 5, giving 1 to 4.
		randomizer = Random.Range (1, 5);

		if (randomizer == 1) {
			randomArc = 0; 
		}

		else if (randomizer == 2) {
			randomArc = 90; 
		}

		else if (randomizer == 3) {
			randomArc = 180; 
		}

		else if (randomizer == 4) {
			randomArc = 270; 
		}

		rotator = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, randomArc);
		transform.eulerAngles = rotator;
	}
	
	public void Rotation () {
		if(!BGMusic.muted){
			rotSound.Play();
		}

		// Grows past 360 (270, 360, 450), and Unity treats these as the same quarter-turns.
		randomArc += 90;
		rotator.z = randomArc;
		transform.eulerAngles = rotator;
	}
}
