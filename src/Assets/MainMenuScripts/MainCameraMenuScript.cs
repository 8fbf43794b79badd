using UnityEngine;

public class MainCameraMenuScript : MonoBehaviour
{
    private float totalTime;
    public static float top, bottom, right, left;
    // Start is called before the first frame update
    void Start()
    {
        totalTime = 0;

        // Half-extents of the main orthographic camera's view in world units; e.g. size 5, aspect
        // 1.6 gives right 8.
        top = Camera.main.orthographicSize;
        bottom = -top;
        right = top * Camera.main.aspect;
        left = -right;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
