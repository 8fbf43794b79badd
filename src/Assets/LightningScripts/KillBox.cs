using UnityEngine;

public class KillBox : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform Player;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Tests the collider's tag, unlike the other triggers, which test for a component.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Player"))
        {

        }
    }
}
