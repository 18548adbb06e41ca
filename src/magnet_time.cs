/*
 * Runs the magnet power-up countdown bar. Start fills it to 10 seconds, and Update shrinks the
 * fill each frame. At zero it hides the bar, its logo and the CoinMagnet object. It also slides
 * the bar and logo sideways depending on which of the ability and cyborg timers are shown.
 */
using UnityEngine;
using UnityEngine.UI;
public class magnet_time : MonoBehaviour
{
    Image timebar;
    float maxtime = 10f;
    public static float time_left;
    
    public Image magnet_logo;
    public Image LinearTimer;
    public GameObject CoinMagnet;
    public Image ability_timer;
    public Image cyborg_timer;
    void Start()
    {
        timebar = GetComponent<Image>();
        // Start runs only once per component, so reactivating the object does not refill time_left
        // here. The field is public static, so other scripts can read and write it.
        time_left = maxtime;
    }

    void Update()
    {
        print(time_left);
        // When neither or both of the other timers are shown, the pair stays in the same place.
        // When only one is shown, the pair moves right for the ability timer or left for the
        // cyborg timer.
        if (ability_timer.gameObject.activeSelf == false && cyborg_timer.gameObject.activeSelf == false)
        {
            
                magnet_logo.GetComponent<RectTransform>().localPosition = new Vector2(-107.5f, 104);
                gameObject.GetComponent<RectTransform>().localPosition = new Vector2(22f, 102.7f);

        }
        else if(ability_timer.gameObject.activeSelf == true && cyborg_timer.gameObject.activeSelf == true)
        {
            magnet_logo.GetComponent<RectTransform>().localPosition = new Vector2(-107.5f, 104);
            gameObject.GetComponent<RectTransform>().localPosition = new Vector2(22f, 102.7f);
        }
        else if (ability_timer.gameObject.activeSelf == true || cyborg_timer.gameObject.activeSelf == true)
        {
            if (ability_timer.gameObject.activeSelf == true)
            {
                magnet_logo.GetComponent<RectTransform>().localPosition = new Vector2(24.5f, 104);
                gameObject.GetComponent<RectTransform>().localPosition = new Vector2(154f, 102.7f);
            }else if (cyborg_timer.gameObject.activeSelf == true)
            {
                magnet_logo.GetComponent<RectTransform>().localPosition = new Vector2(-237, 104);
                gameObject.GetComponent<RectTransform>().localPosition = new Vector2(-107.9f, 102.7f);
            }
            
        }
        
        
        
        
            if (time_left > 0)
            {
                time_left -= Time.deltaTime;
                // The fill is the remaining fraction; for example, 7.5 s left gives 0.75.
                timebar.fillAmount = time_left / maxtime;
            }
            else
            {
                gameObject.SetActive(false);
                magnet_logo.gameObject.SetActive(false);
                CoinMagnet.SetActive(false);
        }
       
       
    }
}
