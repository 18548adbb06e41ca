using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

public class enemy_death : MonoBehaviour
{
    public GameObject Blood;
    private shake shake;
    private void Start()
    {
       
        shake = GameObject.FindGameObjectWithTag("Screenshake").GetComponent<shake>();
    }

    void Update()
    {
        
    }
    private void OnParticleCollision(GameObject other)
    {
        if (other.gameObject.tag.Equals("attack") || other.gameObject.tag.Equals("cyborg"))
        {
            shake.CamShake();
            
            ScoreManager.score += 5;

            GameObject blood = Instantiate(Blood,transform.position,Quaternion.identity);
            Destroy(blood,2);
            gameObject.SetActive(false);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("attack") || other.gameObject.tag.Equals("cyborg"))
        {
            shake.CamShake();

            ScoreManager.score += 5;

            GameObject blood = Instantiate(Blood,transform.position,Quaternion.identity);
            Destroy(blood,2);
            gameObject.SetActive(false);
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag.Equals("attack") || other.gameObject.tag.Equals("cyborg"))
        {
            shake.CamShake();

            ScoreManager.score += 5;

            GameObject blood = Instantiate(Blood,transform.position,Quaternion.identity);
            Destroy(blood,2);
            gameObject.SetActive(false);
        }
    }
}
