/*
 * Orders the shop's ball entries among their siblings. Start turns the saved purchase flags into a
 * button array, and every frame Update keeps red first and moves each purchased entry to its fixed
 * slot.
 */
using UnityEngine;

public class IndexChange : MonoBehaviour
{
    public GameObject red;
    public GameObject[] obj;
    int[] button;
    int blue_sold, yellow_sold, green_sold, violet_sold, pink_sold, black_sold;
    void Start()
    {
        button = new int[7];
        if (obj == null || obj.Length < 7)
        {
            obj = new GameObject[7];
        }
        
        blue_sold = PlayerPrefs.GetInt("blue_sold");
        violet_sold = PlayerPrefs.GetInt("violet_sold");
        green_sold = PlayerPrefs.GetInt("green_sold");
        pink_sold = PlayerPrefs.GetInt("pink_sold");
        yellow_sold = PlayerPrefs.GetInt("yellow_sold");
        black_sold = PlayerPrefs.GetInt("black_sold");

       
        // Slots are red 0, blue 1, pink 2, green 3, yellow 4, violet 5 and black 6. Only a saved
        // value of exactly 1 counts as bought.
        if (blue_sold == 1)
        {
            button[1] = 1;
        }
        if (pink_sold == 1)
        {
            button[2] = 1;
        }
        if (yellow_sold == 1)
        {
            button[4] = 1;
        }
        if (green_sold == 1)
        {
            button[3] = 1;
        }
        if (violet_sold == 1)
        {
            button[5] = 1;
        }
        if (black_sold == 1)
        {
            button[6] = 1;
        }
    }

    void Update()
    {
        
        red.transform.SetSiblingIndex(0);

        for (int i = 1; i <= 6; i++)
        {
            if (button[i] == 1)
            {
                // For example, with only pink bought, red goes to index 0 and pink to index 2.
                obj[i].transform.SetSiblingIndex(i);
            }
        }
    }
}
