using UnityEngine;

public class playerFollower : MonoBehaviour
{
    public Transform playerTransform;
    private Vector3 offset;
    // Start is called before the first frame update
    void Start()
    {
        // Only X and Z are kept; height is recomputed every frame instead.
        offset = new Vector3(playerTransform.position.x, 0, playerTransform.position.z) - new Vector3(this.transform.position.x, 0, this.transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        // Camera tracks 1.5 units above the player, keeping its initial horizontal distance.
        this.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y+1.5f, playerTransform.position.z) - offset;
    }
}
