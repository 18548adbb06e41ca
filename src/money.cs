/*
 * Handles a coin. Touching the player or cyborg adds one to money, to the collect count and to the
 * score, then removes the coin. Touching a magnet makes the coin home in on the chosen ball, with
 * a speed that grows as time passes after the hit.
 */
using UnityEngine;


public class money : MonoBehaviour
{
    Rigidbody2D rb;
    GameObject ball;
    Vector2 BallDirection;
    float TimeStamp;
    bool flytoball;
    int usedball;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        usedball = PlayerPrefs.GetInt("ball");
    }

    void Update()
    {
        if(flytoball == true)
        {
            BallDirection = -(this.transform.position - ball.transform.position).normalized;
            // Speed is 10 times Time.time divided by the time of the magnet hit. For example, a
            // hit at 20 s gives a speed of 10 × 22/20 = 11 at 22 s.
            rb.velocity = new Vector2(BallDirection.x, BallDirection.y) * 10f *(Time.time/TimeStamp);
        }
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player" || col.gameObject.tag.Equals("cyborg"))
        {
            // Money stops rising at 999999, while collect and score have no cap.
            if (GameControlScript.moneyAmount < 999999)
            {
                GameControlScript.moneyAmount+=1;
                
            }
            
            GameControlScript.collect += 1;

            ScoreManager.score += 1;

            

            Destroy(this.gameObject);
        }

        if (col.gameObject.tag == "magnet")
        {
            TimeStamp = Time.time;
           
            // These ball numbers match the ones GameControlScript uses to show a ball, here mapped
            // to scene object names.
            if (usedball == 1)
            {
                ball = GameObject.Find("redball");
            }
            else if (usedball == 2)
            {
                ball = GameObject.Find("blueball");
            }
            else if (usedball == 3)
            {
                ball = GameObject.Find("pinkball");
            }
            else if (usedball == 4)
            {
                ball = GameObject.Find("greenball");
            }
            else if (usedball == 5)
            {
                ball = GameObject.Find("yellowball");
            }
            else if (usedball == 6)
            {
                ball = GameObject.Find("violetball");
            }
            else if (usedball == 7)
            {
                ball = GameObject.Find("blackball");
            }
            
           
            flytoball = true;
        }
    }   
}
