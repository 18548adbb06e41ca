/*
 * Shakes the camera by firing the "shake" trigger on the Animator set in camAnim.
 */
using UnityEngine;

public class shake : MonoBehaviour
{
    public Animator camAnim;

    public void CamShake()
    {
        camAnim.SetTrigger("shake");
    }
}
