/*
 * Each time a Player-tagged collider enters this trigger, rampeHoch moves to one of two target
 * poses, switching between them on every entry.
 */
using UnityEngine;

public class RampenController : MonoBehaviour
{
    public Transform rampeHoch, rampeRunterPos, rampeObenPos;
    private bool isUp = true;
    
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // isUp starts true, so the first entry moves rampeHoch to rampeRunterPos and the
            // second moves it back to rampeObenPos.
            if (isUp == true)
            {
                rampeHoch.position = rampeRunterPos.position;
                rampeHoch.rotation = rampeRunterPos.rotation;
                isUp = false;
            }
            else
            {
                rampeHoch.position = rampeObenPos.position;
                rampeHoch.rotation = rampeObenPos.rotation;
                isUp = true;
            }
        }
    }
}
