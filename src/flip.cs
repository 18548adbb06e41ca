/*
 * Drives a card-flip display for seven ball colours. Each public handler plays the button sound,
 * fires the animator's flip trigger and shows the matching picture, and a coroutine hides that
 * picture again after 4.8 seconds. The seven handlers and the seven coroutines differ only in
 * which animator and image they touch, so a change to one colour usually needs the same change in
 * the others.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class flip : MonoBehaviour
{
    public Animator redAnim;
    public Animator blueAnim;
    public Animator pinkAnim;
    public Animator yellowAnim;
    public Animator greenAnim;
    public Animator violetAnim;
    public Animator blackAnim;

    public GameObject red_image;
    public GameObject blue_image;
    public GameObject pink_image;
    public GameObject green_image;
    public GameObject yellow_image;
    public GameObject violet_image;
    public GameObject black_image;

    public Button red_info;
    public Button blue_info;
    public Button pink_info;
    public Button green_info;
    public Button violet_info;
    public Button yellow_info;
    public Button black_info;

    /// <summary>
    /// It is public and takes no parameters, so it can be bound to a UI button's click event. The
    /// picture stays visible until its coroutine ends.
    /// </summary>
    public void red()
    {
        SoundManagerScript.instance.PlaySfx("button");
        redAnim.SetTrigger("flip");
        red_image.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        // Each press starts a new coroutine and does not stop an earlier one. With presses at 0 s
        // and 3 s, the picture is hidden at 4.8 s, and the second coroutine hides it again at 7.8
        // s.
        StartCoroutine(RedDeactivate(4.8f));
    }

    public void blue()
    {
        SoundManagerScript.instance.PlaySfx("button");
        blueAnim.SetTrigger("flip");
        blue_image.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(BlueDeactivate(4.8f));
    }

    public void pink()
    {
        SoundManagerScript.instance.PlaySfx("button");
        pinkAnim.SetTrigger("flip");
        pink_image.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(PinkDeactivate(4.8f));
    }

    public void yellow()
    {
        SoundManagerScript.instance.PlaySfx("button");
        yellowAnim.SetTrigger("flip");
        yellow_image.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(YellowDeactivate(4.8f));
    }

    public void green()
    {
        SoundManagerScript.instance.PlaySfx("button");
        greenAnim.SetTrigger("flip");
        green_image.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(GreenDeactivate(4.8f));
    }

    public void violet()
    {
        SoundManagerScript.instance.PlaySfx("button");
        violetAnim.SetTrigger("flip");
        violet_image.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(VioletDeactivate(4.8f));
    }

    public void black()
    {
        SoundManagerScript.instance.PlaySfx("button");
        blackAnim.SetTrigger("flip");
        black_image.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        StartCoroutine(BlackDeactivate(4.8f));
    }


    /// <summary>
    /// WaitForSeconds uses scaled time, so while Time.timeScale is 0 the picture stays shown.
    /// Deactivating this GameObject stops the coroutine before it hides the picture.
    /// </summary>
    IEnumerator RedDeactivate(float duration)
    {
        yield return new WaitForSeconds(duration);
        red_image.gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }
    IEnumerator BlueDeactivate(float duration)
    {
        yield return new WaitForSeconds(duration);
        blue_image.gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }
    IEnumerator PinkDeactivate(float duration)
    {
        yield return new WaitForSeconds(duration);
        pink_image.gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }
    IEnumerator YellowDeactivate(float duration)
    {
        yield return new WaitForSeconds(duration);
        yellow_image.gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }
    IEnumerator GreenDeactivate(float duration)
    {
        yield return new WaitForSeconds(duration);
        green_image.gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }
    IEnumerator VioletDeactivate(float duration)
    {
        yield return new WaitForSeconds(duration);
        violet_image.gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }
    IEnumerator BlackDeactivate(float duration)
    {
        yield return new WaitForSeconds(duration);
        black_image.gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }
}
