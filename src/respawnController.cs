/*
 * When the Player enters this trigger, it receives this transform by reference as its new respawn
 * point.
 */
using UnityEngine;

public class respawnController : MonoBehaviour
{
   
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Player"))
        {
            collider.gameObject.SendMessage("setRespawnPoint", this.transform);
        }
    }


}
