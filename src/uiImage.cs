/*
 * On Awake, sets the Image sprite to sprite[0] for Russian system language, otherwise sprite[1].
 */
using UnityEngine;
using UnityEngine.UI;

public class uiImage : MonoBehaviour {

	public Sprite[] sprite;

	void Awake () {
		if (Application.systemLanguage==SystemLanguage.Russian) {
			gameObject.GetComponent<Image>().sprite=sprite[0];
		} else {gameObject.GetComponent<Image>().sprite=sprite[1];}
	}

}
