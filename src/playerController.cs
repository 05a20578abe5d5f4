/*
 * Moves the player right at a constant speed and jumps with an upward impulse plus spin when
 * grounded. After hitting an obstacle, the player returns to its respawn point. Other scripts call
 * zeroVelocity, jump, setRespawnPoint and gameOver through SendMessage by name, so these must keep
 * their names and parameters. Setting speed and jumpForce to zero freezes the player, and setSpeed
 * restores them from the values captured in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.XR;

public class playerController : MonoBehaviour
{
    private Rigidbody2D rb2D;

    public float jumpForce;
    public float torqueForce;
    private bool isGrounded;
    private Transform respawnPoint;
    private float startSpeed, startJumpForce;


    public float speed;

    void Start()
    { 
        rb2D = GetComponent<Rigidbody2D>();
        // A new empty GameObject marks the starting position as the first respawn point.
        respawnPoint = new GameObject().transform;
        respawnPoint.position = transform.position;
        (startSpeed, startJumpForce) = (speed, jumpForce);
        
    }
    void Update()
    {
        // Horizontal motion is applied to the transform directly, not through the rigidbody.
        gameObject.transform.position += new Vector3(speed, 0, 0) * Time.deltaTime;

        if(Input.GetButtonDown("Jump") && isGrounded == true)
        {

            zeroVelocity();
            jump(jumpForce);
        }



    }

    private void zeroVelocity()
    {
        rb2D.velocity = Vector3.zero;
        rb2D.angularVelocity = 0;
    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Ground"))
        {
            isGrounded = true;
            // Gravity scale is 6 after landing and 9 while jumping, so the player comes down
            // faster during a jump.
            rb2D.gravityScale = 6;
        }
        else if(collision.gameObject.CompareTag("Obstacle"))
        {

            zeroVelocity();
            gameObject.transform.position = respawnPoint.position;
            gameObject.transform.rotation = Quaternion.identity;
            // Freezes the player for half a second.
            speed = 0;
            jumpForce = 0;
            Invoke("setSpeed", 0.5f);
        }



         
       
    }

    private void jump (float jumpForce)
    {
        isGrounded = false;
        rb2D.gravityScale = 9;
        rb2D.AddForce(Vector2.up * jumpForce, ForceMode2D.Impulse);
        rb2D.AddTorque(-torqueForce);
    }


    private void setRespawnPoint(Transform newRespawnPoint)
    {
        respawnPoint = newRespawnPoint;
    }

    private void gameOver()
    {
        speed = 0;
        jumpForce = 0;
        Invoke("loadMainMenu",3f);
    }

    private void loadMainMenu()
    {
        SceneManager.LoadScene(0);
    }

    private void setSpeed()
    {
        speed = startSpeed;
        jumpForce = startJumpForce;
    }

   



}           
