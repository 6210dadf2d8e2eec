/*
 * Shuffles an array in place with Fisher-Yates; n ranges from 0 to i, since the integer
 * Random.Range excludes its upper bound.
 */
using UnityEngine;

public class ShuffleArray : MonoBehaviour {
	public static void Shuffle<T>(T[] arr) {
        for (int i = arr.Length - 1; i > 0; i--) {
            int n = Random.Range(0, i + 1);
            T temp = arr[i];
            arr[i] = arr[n];
            arr[n] = temp;
        }
    }
}
