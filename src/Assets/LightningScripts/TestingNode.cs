using UnityEngine;

public class TestingNode : Node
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
        // Only logs, which tells subclass dispatch apart from Node's own message.
        print("Struck, subclass, " + number);
    }
}
