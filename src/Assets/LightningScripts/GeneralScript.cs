using System.Collections.Generic;
using UnityEngine;

public class GeneralScript : MonoBehaviour
{
    public GameObject NodeIcon;
    // Start is called before the first frame update
    void Start()
    {
        // Must be set before any Node.doStart instantiates the icon.
        Node.Icon = NodeIcon;
        if (Node.AllNodes != null)
        {
            // The static list outlives scene loads, so stale entries from the last scene are
            // dropped here.
            Node.AllNodes.Clear();
            Node.AllNodes = new List<Node>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
