using UnityEngine;

public class MovingPlatformActivator : Node
{
    public GameObject Target;
    private MovingPlatform plat;
    // Start is called before the first frame update
    void Start()
    {
        doStart();
        plat = Target.GetComponent<MovingPlatform>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Electrocute(LightningScript thisLightning)
    {
        // Each strike flips the platform between moving and stopped; Target must carry a
        // MovingPlatform.
        plat.toggle();
    }
}
