/*
 * Main menu: Play plays the click sound, loads scene index 1 and logs an event through
 * LANRIDORFlurry.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public AudioSource buttonClick;
	public AudioClip click;
	public GameObject[] panel;
	public GameObject showPreff;
	public GameObject rewardPreff;

	public void Play()
	{BClick();
		Application.LoadLevel(1);
		LANRIDORFlurry.Instance.pSetEventStr("Tap Play Game MM");
	
	}

	public void BClick()
	{buttonClick.PlayOneShot(click);
	}
}
