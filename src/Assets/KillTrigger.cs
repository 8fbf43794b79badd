using UnityEngine;

public class KillTrigger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        print("OnTriggerEnter");
        if (other.GetComponent<PlayerHealth>())
        {
            // A huge amount so any health reaches zero, though PlayerHealth's invulnerability
            // window can still ignore it.
            other.GetComponent<PlayerHealth>().Damage(5000000);
        }
    }
}
