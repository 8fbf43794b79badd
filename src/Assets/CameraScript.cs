using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public GameObject player;
    public float floatySpeed = 1;
    float xvelocity, yvelocity;

    // Start is called before the first frame update
    void Start()
    {
        // Only the height snaps to the player at start; x still eases in through SmoothDamp in
        // Update.
        transform.position = new Vector3(transform.position.x, player.transform.position.y, transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        float x;
        float y;
        // floatySpeed is SmoothDamp's smooth time in seconds, so larger values trail the player
        // further.
        x = Mathf.SmoothDamp(transform.position.x, player.transform.position.x, ref xvelocity, floatySpeed);
        y = Mathf.SmoothDamp(transform.position.y, player.transform.position.y, ref yvelocity, floatySpeed);

        transform.position = new Vector3(x, y, transform.position.z); 
    }
}
