/*
 * A one-use trigger that reverses the gravity of the body that enters it, toggles the shared
 * character.grav flag between 0 and 1, and then destroys itself.
 */
using UnityEngine;

public class gravity : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (character.grav == 0)
        {
            // Both branches flip the sign the same way, and grav only records the parity.
            col.gameObject.GetComponent<Rigidbody2D>().gravityScale = col.gameObject.GetComponent<Rigidbody2D>().gravityScale * -1;
            character.grav = 1;
            
            
        }
        else {
            col.gameObject.GetComponent<Rigidbody2D>().gravityScale = col.gameObject.GetComponent<Rigidbody2D>().gravityScale * -1;
            character.grav = 0;
            
        }
        
        Destroy(this.gameObject);


    }
}
