/*
 * Rocks the object about its Z axis. Two coroutines restart each other every time seconds, each
 * flipping rot.
 */
using UnityEngine;
using System.Collections;

public class Rotate : MonoBehaviour {

	public bool rot;
	public float speed;
	public float time;
	void Start () {
		// Each coroutine sets rot opposite to this check: rot false starts OnMoveLeft, which sets
		// rot true, so the first turn is positive.
		if (rot==false) {StartCoroutine("OnMoveLeft");}else{StartCoroutine("OnMoveRight");}
		
	}

	void Update () {
		// Degrees per second: speed 90 turns 90 degrees each second whatever the frame rate.
		if (rot==true) {gameObject.transform.Rotate(Vector3.forward * speed * Time.deltaTime);
		} else {gameObject.transform.Rotate(Vector3.forward * -speed * Time.deltaTime);}
	}
	
	public IEnumerator OnMoveLeft()
	{rot=true;
		yield return new WaitForSeconds(time);StartCoroutine("OnMoveRight");
	}

	public IEnumerator OnMoveRight()
	{rot=false;
		yield return new WaitForSeconds(time);StartCoroutine("OnMoveLeft");
	}


	

}
