using UnityEngine;

public class LightningLineSegmentScript : MonoBehaviour
{
    public float time = 1;
    public float fade = 255;
    public float fadeSpeed= 1;
    public LineRenderer liner;
    private float t;

    private Color color;
    // Start is called before the first frame update
    void Start()
    {
        liner = gameObject.GetComponent<LineRenderer>();
        color = new Color(255, 255, 255);
    }

    // Update is called once per frame
    void Update()
    {
        t += Time.deltaTime;

        // The segment destroys itself once it has lived longer than time seconds.
        if (t > time)
        {
            Destroy(gameObject);
        }

        // fade drops by fadeSpeed per second; e.g. fadeSpeed 1 for one second takes 255 to 254.
        fade -= Time.deltaTime * fadeSpeed;

        color = new Color(fade,fade,255);
        liner.endColor = color;
        liner.startColor = color;
    }
}
