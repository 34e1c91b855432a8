/*
 * Handles in-game menu buttons. Most play a click sound, then load a scene, toggle the pause
 * panels or open the shop, and log an event through LANRIDORFlurry. Pause lowers the time scale
 * almost to zero and sets pause on the Controll object. Every third pause calls
 * GBNHZshow.Instance.ShowNow.
 */
using UnityEngine;
using System.Collections;


public class GMenu : MonoBehaviour {
	public GameObject[] panel;
public AudioSource buttonClick;
	public AudioClip click;
private int lvl;
	public bool pause;
	public GameObject pausePanel;
	public int pauseCount;


	void Awake () {
		// Defaults to 0 when the key is missing; lvl 4 ends the timed event "Play Level 5".
		lvl = PlayerPrefs.GetInt ("lvl");
		// The time scale carries over between scenes, so a scene left while paused would otherwise
		// open at 0.0001.
		Time.timeScale=1;
		
	}
public void BClick()
	{buttonClick.PlayOneShot(click);
	}
public void GoToMap()
	{BClick();Application.LoadLevel("lvl");
		LANRIDORFlurry.Instance.pSetEventStr("Tap Map");
		// The requested load finishes on a later frame, so loadedLevel still names the scene being
		// left: index 2 ends the level event, any other ends "Tutorial".
		if (Application.loadedLevel==2) {
			LANRIDORFlurry.Instance.pEndTimedEvent("Play Level "+(lvl+1));
		} else {
			LANRIDORFlurry.Instance.pEndTimedEvent("Tutorial");
		}
	}
	public void GoToMenu()
	{BClick();Application.LoadLevel("menu");
		LANRIDORFlurry.Instance.pSetEventStr("Tap Main Menu PW");
	}
	public void Pause()
	{BClick();

		pausePanel.SetActive(true);
		Time.timeScale=0.0001f;
		pausePanel.SetActive(true);
		FindObjectOfType<Controll>().pause=true;
		// panel needs at least two entries here, and four for the shop at index 3; PauseOff swaps
		// panels 0 and 1 back.
		panel[0].SetActive(false);
		panel[1].SetActive(true);
		pauseCount++;
		// Pauses one and two only count up; the third calls ReklamaShow, then the count restarts
		// at 0.
		if (pauseCount==3) {
			FindObjectOfType<GMenu>().ReklamaShow();
			pauseCount=0;
		}
		LANRIDORFlurry.Instance.pSetEventStr("Tap Pause Button");
	}
	public void PauseOff()
	{BClick();
		pausePanel.SetActive(false);
		Time.timeScale=1f;
		pausePanel.SetActive(false);
		FindObjectOfType<Controll>().pause=false;
		panel[0].SetActive(true);
		panel[1].SetActive(false);
		LANRIDORFlurry.Instance.pSetEventStr("Tap Resume PW");
	}

	public void Replay()
	{BClick();
		Application.LoadLevel(Application.loadedLevel);
		LANRIDORFlurry.Instance.pSetEventStr("Tap Replay PW");
	}
	public void OpenShop()
	{LANRIDORFlurry.Instance.pSetEventStr("Shop");
		panel[3].SetActive(true);
	}
	public void CloseShop()
	{LANRIDORFlurry.Instance.pSetEventStr("Close Shop");
		panel[3].SetActive(false);
	}
	public void ReklamaShow()
	{GBNHZshow.Instance.ShowNow();
	}

	/// <summary>
	/// Real-time wait, so it still fires after 3 seconds while paused; must be run with
	/// StartCoroutine.
	/// </summary>
	public IEnumerator ReklamaShop()
	{yield return new WaitForSecondsRealtime(3f);
		GBNHZshow.Instance.ShowNow();
	}

}
