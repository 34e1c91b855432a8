/*
 * Enum of two app variants; GooglePlay_iOsFree is the default value.
 */
using UnityEngine;
using UnityEngine.UI;

public enum AppType {

	GooglePlay_iOsFree,
	Amazon_iOsFull
}
