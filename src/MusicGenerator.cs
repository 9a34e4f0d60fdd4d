/*
 * Spawns the music prefab at the origin only when no object tagged GameController exists yet.
 */
using UnityEngine;

public class MusicGenerator : MonoBehaviour
{
	public GameObject music;

	void Start()
	{
		if(!GameObject.FindGameObjectWithTag("GameController"))
			Instantiate(music, Vector3.zero, Quaternion.identity);
	}
}
