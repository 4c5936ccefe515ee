/*
 * Serializable enum of four named values that Unity can store and edit.
 */
using UnityEngine;
[System.Serializable]
public enum Animalselection
{
	elephant,
	stag,
	loin,
	wolf,
}
