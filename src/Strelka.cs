/*
 * Moves the object back and forth between its local position at enable and an offset point. The
 * offset is xx right, or left when left is set, and yy up. Up and Down coroutines swap the target
 * every time seconds.
 */
using UnityEngine;
using System.Collections;

public class Strelka : MonoBehaviour {

	public Vector2 pos;
	public Vector2 EndPos;

	public float xx;
	public float yy;
	public bool left;
	public float speed;
	public float time;
	public bool move;

	void Start () {
	StartCoroutine("Up");
	}
	
	void OnEnable () {
		// Both ends are taken again on each enable from the current local position.
		pos=gameObject.transform.localPosition;
		if (left==false) {
			// Local (2,1) with xx 3 and yy 1 gives EndPos (5,2); with left set it gives (-1,2).
			EndPos=new Vector2(gameObject.transform.localPosition.x+xx,gameObject.transform.localPosition.y+yy);
		}else{EndPos=new Vector2(gameObject.transform.localPosition.x-xx,gameObject.transform.localPosition.y+yy);}

		StartCoroutine("Up");

	}

	void Update () {
		if (move==true) {
			// Moves speed units per second without overshoot; if speed times time is less than the
			// gap, it turns before arriving. Assigning a Vector2 sets local z to 0.
			transform.localPosition=Vector2.MoveTowards(transform.localPosition,EndPos,speed*Time.deltaTime);
		} else {
			transform.localPosition=Vector2.MoveTowards(transform.localPosition,pos,speed*Time.deltaTime);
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
