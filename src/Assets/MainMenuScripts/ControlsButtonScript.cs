using UnityEngine;

public class ControlsButtonScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void DoStuff()
    {
        // Logs the click; no other effect.
        print("Button click");
    }
}
