/*
 * Keeps the score in one static field, starting at zero.
 */
using UnityEngine;

public class scoreDisplayer : MonoBehaviour {
    public static float score;
}
