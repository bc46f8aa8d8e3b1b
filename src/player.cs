/*
 * Keeps the player's health in one static field, starting at 1.
 */
using UnityEngine;

public class player : MonoBehaviour {
    public static float health = 1;
}
