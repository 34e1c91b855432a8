/*
 * Starts the attached AudioSource and keeps the object across scene loads; Drop sets timer to 300
 * and clears tm.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	public AudioClip[] clip;
	public int rate;
	public float timer=20;
	bool tm;

	void Start () {
		rate=PlayerPrefs.GetInt("rate",0);
		gameObject.GetComponent<AudioSource>().Play();
		DontDestroyOnLoad(gameObject);
	}
	public void Drop()
	{timer=300;
		tm=false;
	}
}
