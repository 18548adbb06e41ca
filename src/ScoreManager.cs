/*
 * Keeps the score in one static field, shared by all scripts and kept across scene loads.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static int score;
}
