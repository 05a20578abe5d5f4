/*
 * Spins the portal and moves a Player-tagged object that enters its trigger to exitPortal's
 * position with rotation reset; the rigidbody velocity is left as it was.
 */
using UnityEngine;

public class portalController : MonoBehaviour
{
    public Transform exitPortal;
    
    void Start()
    {
        
    }

    
    void Update()
    {
        this.transform.Rotate(new Vector3(0, 0, 480) * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag ("Player"))
        {
            collision.gameObject.transform.position = exitPortal.transform.position;
            collision.gameObject.transform.rotation = Quaternion.identity;
        }
    }
}
