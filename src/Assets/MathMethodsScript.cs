using UnityEngine;

public class MathMethodsScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Returns input squared; e.g. 3 and -3 both give 9.
    /// </summary>
    public static float SquareExponent(float input)
    {
        input *= input;
        return input;
    }
}
