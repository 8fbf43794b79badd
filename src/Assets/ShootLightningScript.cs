using UnityEngine;

public class ShootLightningScript : MonoBehaviour
{
    public Transform LightningRight;
    public Transform LightningLeft;
    public Transform LightningPrefab;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.LeftAlt) || Input.GetKeyDown(KeyCode.Q) || Input.GetKeyDown(KeyCode.E))
        {
            // Each press spawns a bolt at the player; the bolt's own Start does all the arcing.
            Instantiate(LightningPrefab, transform.position, transform.rotation);

        }
    }
}
