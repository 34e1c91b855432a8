/*
 * Makes the alpha of one component pulse each frame between about 0.4 and 1. The Text and UI flags
 * choose a Text, Image or SpriteRenderer on obj, and Start sets obj to this object when
 * thisGameObject is set. Drop and OnDisable set the color back to opaque white.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorA : MonoBehaviour {
	/// <summary>
	/// Fade direction: true adds speed to alpha each frame, false subtracts it.
	/// </summary>
	private bool rising;
	private float alfa;
	/// <summary>
	/// Alpha step per frame as a Color32 byte, not scaled by deltaTime: speed 5 adds or subtracts
	/// 5/255, about 0.02, per frame.
	/// </summary>
	public byte speed;
	/// <summary>
	/// Component choice: Text true picks Text; otherwise UI false picks SpriteRenderer and UI true
	/// picks Image.
	/// </summary>
	public bool UI;
	public bool Text;
	public bool thisGameObject;
	GameObject obj;

	void Start () {
		if (thisGameObject==true) {obj=gameObject;
		}
	}  void OnDisable()
	{if (Text==true) {
			// Sets the same component that Update fades, so a disabled pulse does not leave a
			// part-transparent color.
			obj.gameObject.GetComponent<Text>().color=new Color32(255,255,255,255);
		}
		else {
		if (UI==false && Text==false) {obj.gameObject.GetComponent<SpriteRenderer>().color=new Color32(255,255,255,255);}
					 else {
			if (Text==false) {obj.gameObject.GetComponent<Image>().color=new Color32(255,255,255,255);}
		}
	}
	}
	void Update () {

		if (Text==true) {
			// Alpha is read before this frame's step, so it can pass 0.4 or 1 by up to one step
			// before the direction flips.
			alfa=obj.gameObject.GetComponent<Text>().color.a;
			if(rising==true){obj.gameObject.GetComponent<Text>().color+=new Color32(0,0,0,speed);}
			else{obj.gameObject.GetComponent<Text>().color-=new Color32(0,0,0,speed);}

			if (alfa<=0.4f) {
				rising=true;
			}
			if (alfa>=1) {
				rising=false;
			}

		}

		// Not chained to the Text branch, but Text must be false here, so at most one component
		// changes per frame.
		if (UI==false && Text==false) {
			alfa=obj.gameObject.GetComponent<SpriteRenderer>().color.a;
			if(rising==true){obj.gameObject.GetComponent<SpriteRenderer>().color+=new Color32(0,0,0,speed);}
													 else{obj.gameObject.GetComponent<SpriteRenderer>().color-=new Color32(0,0,0,speed);}
													
													 if (alfa<=0.4f) {
														 rising=true;
													 }
													 if (alfa>=1) {
														 rising=false;
													 }
	
										 } else{
			if (Text==false) {

				alfa=obj.gameObject.GetComponent<Image>().color.a;
				if(rising==true){obj.gameObject.GetComponent<Image>().color+=new Color32(0,0,0,speed);}
				else{obj.gameObject.GetComponent<Image>().color-=new Color32(0,0,0,speed);}
				
				if (alfa<=0.4f) {
					rising=true;
				}
				if (alfa>=1) {
					rising=false;
				}
			}
		}
	}

	public void Drop()
	{
		// Same choice order as Update: Text first, then UI.
		if (Text==true) {obj.gameObject.GetComponent<Text>().color=new Color32(255,255,255,255);
		} else if (UI==false) {
			obj.gameObject.GetComponent<SpriteRenderer>().color=new Color32(255,255,255,255);
		} else {obj.gameObject.GetComponent<Image>().color=new Color32(255,255,255,255);}
		// When the object is active, disabling this component also runs OnDisable, which sets
		// white again.
		GetComponent<ColorA>().enabled=false;
	}
}
