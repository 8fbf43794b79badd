using System.Collections.Generic;
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    private int HP;
    public int MaxHP;
    // Start is called before the first frame update
    void Start()
    {
        HP = MaxHP;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Damage(int amount)
    {
        // No lower clamp; any hit taking HP to zero or below destroys the enemy.
        HP -= amount;
        if (HP<=0)
        {
            Die();
        }

    }

    private void Die()
    {
        if (gameObject.GetComponent<Node>())
        {
            // Destroy takes effect at the end of the frame, so removing now keeps lightning from
            // arcing to it meanwhile.
            Node.AllNodes.Remove(gameObject.GetComponent<Node>());
        }
        Destroy(gameObject);
    }
}
