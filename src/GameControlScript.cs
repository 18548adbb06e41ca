/*
 * Sets up the play scene at start. One random index picks the background, the matching post sprite
 * and the matching spawner. Saved values then decide which ball, the one chosen in the shop, is
 * shown. Each frame the text shows the static collect count, which money pickups raise.
 * moneyAmount and collect are static, so other scripts read and change them without a reference,
 * and they keep their values when scenes load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class GameControlScript : MonoBehaviour
{

    public Text moneyText;
    public static int moneyAmount = 0;
    public static int collect = 0;
    int blue_sold;
    int ball;
    
    public GameObject blue;
    public GameObject red;
	public GameObject yellow;
	public GameObject green;
	public GameObject violet;
	public GameObject pink;
	public GameObject black;

    public GameObject blue_attack;
    public GameObject yellow_attack;
    public GameObject pink_attack;
    public GameObject black_attack;

    public Sprite[] background;
    public GameObject bg;
    public GameObject gb;

    public Sprite[] post;

    public GameObject post1;
    public GameObject post2;

    public GameObject[] spawner;
    public GameObject pausemenu;

    void Start()
    {
        
        Time.timeScale = 1;
        pausemenu.SetActive(false);
        // Range with int bounds excludes the upper bound, so n runs from 0 to background.Length -
        // 1. Post and spawner use the same n, so they need at least as many entries as background.
        int n = UnityEngine.Random.Range(0,background.Length);
        bg.gameObject.GetComponent<SpriteRenderer>().sprite = background[n];
        gb.gameObject.GetComponent<SpriteRenderer>().sprite = bg.gameObject.GetComponent<SpriteRenderer>().sprite;

        post1.gameObject.GetComponent<SpriteRenderer>().sprite = post[n];
        post2.gameObject.GetComponent<SpriteRenderer>().sprite = post1.gameObject.GetComponent<SpriteRenderer>().sprite;

        spawner[n].SetActive(true);

        blue_attack.SetActive(false);
        yellow_attack.SetActive(false);
        pink_attack.SetActive(false);
        black_attack.SetActive(false);



       
        moneyAmount = PlayerPrefs.GetInt("MoneyAmount");
        blue_sold = PlayerPrefs.GetInt("blue_sold");
		ball = PlayerPrefs.GetInt("ball");

		// Ball values 1 to 7 each show one ball. A value of 0, which GetInt returns when the key
		// was never saved, shows none.
		if (ball == 1) {
            red.SetActive(true);
        }
		else if (ball == 2) {
			blue.SetActive (true);
		}
		else if (ball == 3) {
			pink.SetActive (true);
		}
		else if (ball == 4) {
			green.SetActive (true);
		}
		else if (ball == 5) {
			yellow.SetActive (true);
		}
		else if (ball == 6) {
			violet.SetActive (true);
		}
		else if (ball == 7) {
			black.SetActive (true);
		}
       
    }

    void Update()
    {
        moneyText.text = collect.ToString();
    }

   

    public void goshop()
    {

        SceneManager.LoadScene("shop");
        Time.timeScale = 1;
    }
}
