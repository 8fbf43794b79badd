/*
 * Tracks flags that ConditionActivator nodes set, each at the index of its number, when struck.
 * CheckConditions switches the sibling WireNode to relaying once all of them are set.
 */
using UnityEngine;

public class WireNodeConditions : MonoBehaviour
{
    public bool[] Conditions;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CheckConditions()
    {
        
        
        bool allTrue = true;
        for (int i = 0; i<Conditions.Length; i++)
        {
            if (!Conditions[i])
            {
                allTrue = false;
            }
        }

        // An empty array never enables relaying, and {true, false} also leaves it off.
        if (allTrue && Conditions.Length > 0)
        {
            gameObject.GetComponent<WireNode>().WillRelay = true;
        }
    }

    public void ResetConditions()
    {
        for (int i = 0; i < Conditions.Length; i++)
        {
            Conditions[i] = false;
        }
    }
}
