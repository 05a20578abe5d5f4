/*
 * Launches a Player-tagged object that enters this trigger upward with jumpForce.
 */
using UnityEngine;

public class jumpPadController : MonoBehaviour
{

    public float jumpForce;
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

        
    
        if (collision.gameObject.CompareTag("Player"))
        {
                // Clearing velocity first means the launch does not depend on how fast the player
                // was falling.
                collision.gameObject.SendMessage("zeroVelocity");
                collision.gameObject.SendMessage("jump", jumpForce);
        }
        
    }
}
