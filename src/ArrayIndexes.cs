/*
 * Serializable holder for a single int array named indexes.
 */
using UnityEngine;

[System.Serializable]
public class ArrayIndexes {
	public int[] indexes;
}
