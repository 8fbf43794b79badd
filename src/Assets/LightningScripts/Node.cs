/*
 * Holds every object that lightning can strike in the static AllNodes list, which lightning
 * searches by distance. doStart registers the node and attaches a copy of the shared Icon prefab,
 * which GeneralScript assigns. OnDestroy unregisters the node. Subclasses override Electrocute to
 * give each strike its effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class Node : MonoBehaviour
{
    public static GameObject Icon;

    public static List<Node> AllNodes = new List<Node>();
    public int number;

    public GameObject icon;
    // Start is called before the first frame update
    void Start()
    {
        doStart();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnDestroy()
    {
        AllNodes.Remove(this);
    }

    public float GetProximity(Vector3 Position)
    {
    
        Vector3 difference;

        difference.x = Mathf.Abs(Position.x - transform.position.x);
        difference.y = Mathf.Abs(Position.y - transform.position.y);
        difference.z = Mathf.Abs(Position.z - transform.position.z);

        // This is the straight-line distance; for example, offsets of 3, 4 and 0 give 5.
        return Mathf.Sqrt(MathMethodsScript.SquareExponent(difference.x) + MathMethodsScript.SquareExponent(difference.y) + MathMethodsScript.SquareExponent(difference.z));
    }

    public virtual void Electrocute(LightningScript struckby)
    {
        print("Struck, " + number);
    }

    public void doStart()
    {
        // Each subclass shown calls this from its own Start.
        AllNodes.Add(gameObject.GetComponent<Node>());
        icon = Instantiate(Icon, transform);
    }
}
