/*
 * Gives every renderer in obj the sprite sprit[PlayerPrefs "fon", default 0], on Awake and on each
 * Chanje call.
 */
using UnityEngine;

public class fon : MonoBehaviour {
public SpriteRenderer[] obj;
public Sprite[] sprit;


	void Awake () {
		Chanje();
	}

	public void Chanje()
	{int nom=PlayerPrefs.GetInt("fon",0);
		for (var i=0;i<obj.Length;i++){
			obj[i].sprite=sprit[nom];
		}

	}
}
