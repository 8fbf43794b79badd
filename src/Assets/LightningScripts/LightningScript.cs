/*
 * Runs a whole chain of lightning hops as soon as it is created. From its own position it picks
 * the nearest unused Node within ConductRange, draws a line to it, calls that node's Electrocute
 * and moves there. It repeats this until no candidate is left, then destroys itself. A node can
 * redirect the next hop through overrideArc.
 */
using System.Collections.Generic;
using UnityEngine;

public class LightningScript : MonoBehaviour
{
    public List<Node> UsedNodes = new List<Node>();

    private bool canArc = true;
    public float ConductRange;
    public float flashTime = 0.05f;

    public GameObject LightningLine;

    public bool overrideArc = false;
    // Start is called before the first frame update
    void Start()
    {
        canArc = true;
        // The loop ends because each hop adds its node to UsedNodes, and ArcLightning clears
        // canArc once no unused node is in range.
        while (canArc)
        {
            ArcLightning();
        }

    }

    // Update is called once per frame
    void Update()
    {
    }

    void ArcLightning()
    {
        Node closestNode = new Node();

        bool nodeInrange = false;
        Node.AllNodes.ForEach(delegate (Node thisNode) {

            // The first unused node within range seeds the choice, and later ones replace it only
            // when strictly closer; with range 5 and nodes at 4, 2 and 3, the node at 2 wins.
            if (!nodeInrange && thisNode.GetProximity(transform.position)<= ConductRange && !UsedNodes.Contains(thisNode))
            {
                nodeInrange = true;
                print("electrocutae");
                closestNode = thisNode;
            }

            if (nodeInrange && thisNode.GetProximity(transform.position) < closestNode.GetProximity(transform.position) && thisNode.GetProximity(transform.position) < ConductRange && !UsedNodes.Contains(thisNode))
            {
                print("electrocute");
                closestNode = thisNode;
            }

            
        });
        
        if (!nodeInrange)
        {
            canArc = false;
            Destroy(gameObject);
            return;
        }        

        UsedNodes.Add(closestNode);

        LineRenderer myLine = Instantiate(LightningLine).GetComponent<LineRenderer>();
        myLine.transform.position = new Vector3(0,0,0);
        myLine.SetPosition(0, gameObject.transform.position);
        myLine.SetPosition(1, closestNode.transform.position);

        closestNode.Electrocute(this);

        // A relaying node has already moved this object to its target, so the jump to the struck
        // node is skipped once and the flag is cleared.
        if (overrideArc)
        {
            overrideArc = false;
        }
        else
        {
            transform.position = closestNode.gameObject.transform.position;
        }
    }

    bool isBlocked(Vector3 pointA, Vector3 pointB)
    {
        int mask = 1 << 6;
        RaycastHit hit;

        print(Vector2.Angle(pointA, pointB));
        if (Physics.Raycast(transform.position, new Vector3(0,0, Vector2.Angle(pointA, pointB))  , out hit, Mathf.Infinity, mask))
        {
            return false;
        }
        return true;


    }
}
