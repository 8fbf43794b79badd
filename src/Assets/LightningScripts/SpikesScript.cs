using UnityEngine;

public class SpikesScript : MonoBehaviour
{
    public Transform Player;
    public int Damage;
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
        if (other.GetComponent<PlayerHealth>())
        {
            // Damage applies once per trigger entry; staying inside does nothing more.
            other.GetComponent<PlayerHealth>().Damage(Damage);
        }
    }
}
