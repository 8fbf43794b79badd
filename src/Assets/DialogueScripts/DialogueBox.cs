/*
 * Shows a timed line of text by driving the Animator's "Close" flag: SetDialogue fills the text,
 * restarts the timer and opens the box, and Update closes it once the elapsed time passes the
 * duration.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueBox : MonoBehaviour
{
    // Start is called before the first frame update
    public string dialogue;
    public Text text;

    private float t = 0;
    public float duration = 0;

    private Animator anim;

    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        t += Time.deltaTime;

        // After expiry Close is called every frame, and with the default duration of 0 the box
        // closes on its first frame.
        if (t > duration)
        {
            Close();
        }
    }

    public void SetDialogue(string txt, float time)
    {
        Close();
        dialogue = txt;
        text.text = txt;
        duration = time;
        t = 0;

        Open();
    }

    public void Open()
    {
        anim.SetBool("Close", false);
    }

    public void Close()
    {
        anim.SetBool("Close", true);
    }
}
