using UnityEngine;

public class TestScript : MonoBehaviour
{
    public Node testnode;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftAlt))
        {
            // Debug: prints each registered node's distance and number; Left Alt also fires
            // lightning in ShootLightningScript.
            Node.AllNodes.ForEach(delegate (Node thisNode)
            {
                print(thisNode.GetProximity(transform.position) + ", " + thisNode.number);
            });
        }
    }
}
