using UnityEngine;

public class EnemyNode : Node
{
    // Start is called before the first frame update
    void Start()
    {
        doStart();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void Electrocute(LightningScript thisLightning)
    {
        // Each strike deals 50; EnemyHealth must be on the same object.
        gameObject.GetComponent<EnemyHealth>().Damage(50);
    }
}
