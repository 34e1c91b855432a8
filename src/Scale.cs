/*
 * Pulses the object's scale at ScaleValue per second, growing or shrinking by move. Up and Down
 * coroutines swap it every time seconds. left limits the change to X.
 */
using UnityEngine;
using System.Collections;

public class Scale : MonoBehaviour {

	bool move;
	public float ScaleValue;
	public float time;
	public bool up;
	Vector3 stScale;
	public bool left;

	void Awake () {
		// Awake runs before the first OnEnable, so the saved size is the scene size and each
		// enable starts from it.
		stScale=transform.localScale;
	}
	
	void OnEnable () {
		transform.localScale=stScale;
		// up false starts by shrinking.
		if (up==false) {StartCoroutine("Down");}else{StartCoroutine("Up");}
	}

	void Update () {

		if (left==false) {
			if (move==true) {
				// ScaleValue 0.5 and time 1 grow X and Y by about 0.5, then shrink them by about
				// 0.5; frame timing keeps the cycle from being exact.
				transform.localScale+=new Vector3(ScaleValue*Time.deltaTime,ScaleValue*Time.deltaTime,0);
			} else {
				transform.localScale-=new Vector3(ScaleValue*Time.deltaTime,ScaleValue*Time.deltaTime,0);
			}

		} else {
		 
			if (move==true) {
				transform.localScale+=new Vector3(ScaleValue*Time.deltaTime,0,0);
			} else {
				transform.localScale-=new Vector3(ScaleValue*Time.deltaTime,0,0);
			}
		}

	
	}
	
	public IEnumerator Up()
	{move=true;
		yield return new WaitForSeconds(time);StartCoroutine("Down");
	}
	public IEnumerator Down()
	{move=false;
		yield return new WaitForSeconds(time);StartCoroutine("Up");
	}
}
