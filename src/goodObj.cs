/*
 * The Color coroutine sets the SpriteRenderer to white, then after one second to yellow; start it
 * with StartCoroutine.
 */
using UnityEngine;
using System.Collections;

public class goodObj : MonoBehaviour {

	public IEnumerator Color()
	{
		gameObject.GetComponent<SpriteRenderer> ().color = new Color32(255,255,255,255);
		yield return new WaitForSeconds(1f);
		gameObject.GetComponent<SpriteRenderer> ().color = new Color32(255,255,0,255);
	}
}
