/*
 * Holds grav as one static int shared by all scripts, starting at 0.
 */
using UnityEngine;

public class character : MonoBehaviour
{
    public static int grav = 0;
}
