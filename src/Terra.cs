/*
 * Builds an endless row of terrain segments along X. When the player's x minus 7.5 reaches
 * rasstOtNachala, a random prefab goes dlinaTerra past the current segment, and the threshold
 * moves on by dlinaTerra. The last three segments are kept as destLvl, oldlevel and curTerr. With
 * destroy set, destLvl is removed once the player is more than 2.6 segment lengths past it.
 */
using UnityEngine;

public class Terra : MonoBehaviour {
	public GameObject[] TerrPrefab;
	public Transform Player;
	public GameObject curTerr;
	public float playerPoz;
	public float dlinaTerra;
	private bool stroyLevel=true;
	public float rasstOtNachala;
	public GameObject oldlevel;
	public float distance;
	public GameObject destLvl;
	public bool destroy;
	public bool bonus;
	public GameObject Game;

	void Update () {
		playerPoz=Player.position.x-7.5f;

		if (destLvl!=null) {
			// Once destLvl is destroyed it compares equal to null, so distance stays 0 until the
			// next segment moves a new one in.
			distance = Player.position.x - destLvl.transform.position.x;
		}

		// rasstOtNachala 10 and dlinaTerra 20: player x 17.5 builds a segment and moves the
		// threshold to 30, so the next comes at x 37.5.
		if (playerPoz>=rasstOtNachala && stroyLevel==true) {
			CreateSegment();
		}

		if (destroy==true) {
			// With dlinaTerra 20, destLvl goes once the player is over 52 units past it.
			if (distance>dlinaTerra*2.6f) {
				Destroy(destLvl);
				distance=0;
			}

		}
	}

	void CreateSegment()
	{stroyLevel = false;
		int from = Random.Range(0,TerrPrefab.Length);
		GameObject terr = Instantiate(TerrPrefab[from],new Vector3(curTerr.transform.position.x+dlinaTerra,curTerr.transform.position.y,curTerr.transform.position.z),transform.rotation) as GameObject;
		// Parent: with bonus, this object's grandparent; otherwise Controll's chekPoint when
		// destroy is false, or Game when it is true.
		if (bonus==false) {
			if (destroy==false) {
				terr.transform.parent = FindObjectOfType<Controll> ().chekPoint.transform;
			} else {
				terr.transform.parent = Game.transform;
			}
		} else {
			terr.transform.parent = gameObject.transform.parent.gameObject.transform.parent.transform;
		}
		// Moves the window along, so the oldest kept segment becomes the next candidate for
		// removal.
		destLvl = oldlevel;
		oldlevel = curTerr;
		curTerr = terr;
		rasstOtNachala += dlinaTerra;
		stroyLevel=true;
	}

}
