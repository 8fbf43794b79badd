/*
 * Keeps the player's HP, scales a health bar to match and reloads the saved scene when HP reaches
 * zero. Damage is ignored until invulnerabilityTime has passed since the last accepted hit.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public int HP;
    public int MaxHP;

    public float invulnerabilityTime;

    public GameObject HealthBar;

    private float t;


    // Start is called before the first frame update
    void Start()
    {
        HP = MaxHP;
        UpdateHealthbar();
    }

    // Update is called once per frame
    void Update()
    {
        t += Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.M)) {
            Damage(10);
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            Heal(3);
        }
    }

    private void UpdateHealthbar()
    {
        // Example: 30 of 100 HP sets the bar's x scale to 0.3.
        HealthBar.transform.localScale = new Vector3((float)HP/(float)MaxHP,1,1);
    }

    public void Heal(int amount)
    {
        HP += amount;
        if (HP > MaxHP)
        {
            HP = MaxHP;
        }
        UpdateHealthbar();
    }

    public void Damage(int amount)
    {
        // t starts at 0, so damage is also ignored for the first invulnerabilityTime seconds after
        // Start.
        if (t<invulnerabilityTime){return;}

        HP -= amount;
        t = 0;
        if (HP<=0)
        {
            Die();
        }

        UpdateHealthbar();
    }

    private void Die()
    {
        Checkpoint.loadScene();
    }
}
