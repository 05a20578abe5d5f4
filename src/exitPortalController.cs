/*
 * Spins its object about z at 480 degrees per second.
 */
using UnityEngine;

public class exitPortalController : MonoBehaviour
{

   
    void Start()
    {
        
    }

   
    void Update()
    {
        this.transform.Rotate(new Vector3(0, 0, 480) * Time.deltaTime);

    }
}
