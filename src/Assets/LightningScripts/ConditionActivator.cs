using UnityEngine;

public class ConditionActivator : Node
{
    public WireNodeConditions targetNode;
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
        // number is the index into the target's Conditions array and must be below its length.
        targetNode.Conditions[number] = true;
    }
}
