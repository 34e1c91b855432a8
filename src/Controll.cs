/*
 * Player state holding only a pause flag and a checkpoint object.
 */
using UnityEngine;

public class Controll : MonoBehaviour {
	public bool pause;
	public GameObject chekPoint;
}
