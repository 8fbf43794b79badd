/*
 * When struck, a relaying node moves the lightning to TargetPos and sets overrideArc, so the chain
 * continues from there. Conditions on the same object are checked first, so meeting them turns
 * relaying on for this very strike.
 */
using UnityEngine;

public class WireNode : Node
{
    public Transform TargetPos;
    public bool WillRelay;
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

        if (gameObject.GetComponent<WireNodeConditions>())
        {
            gameObject.GetComponent<WireNodeConditions>().CheckConditions();
        }
        
        print("Wirenode");
        if (WillRelay)
        {
            thisLightning.overrideArc = true;
            thisLightning.transform.position = TargetPos.position;
        }
        else
        {
            if (gameObject.GetComponent<WireNodeConditions>())
            {
                // A strike that does not relay clears the flags, so every activator must be hit
                // again.
                gameObject.GetComponent<WireNodeConditions>().ResetConditions();
            }
        }
    }
}
