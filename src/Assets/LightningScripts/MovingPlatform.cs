/*
 * Moves an object back and forth between its start position and start plus moveDistance at a
 * constant velocity, snapping to an end and reversing when it passes one. toggle pauses or resumes
 * the motion, and moveOnce stops it the first time it reaches an end.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    public Vector3 movement;
    private Vector3 startPos;
    public Vector3 moveDistance;
    /// <summary>
    /// This field hides the inherited Behaviour.enabled, so Unity keeps calling Update and the
    /// early return there does the pausing.
    /// </summary>
    public bool enabled;

    public bool moveOnce;
    // Start is called before the first frame update
    void Start()
    {
        startPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (!enabled) { return; }

        SwitchDir();


        transform.Translate(new Vector3(movement.x*Time.deltaTime, movement.y * Time.deltaTime, movement.z * Time.deltaTime));
    }

    public void toggle()
    {
        if (enabled)
        {
            enabled = false;
        }
        else
        {
            enabled = true;
        }
    }

    public void SwitchDir()
    {
        // This is true when moveDistance.x or .y is negative, and the bounds checks are then
        // mirrored, so passing below the end or above the start triggers the turn.
        if (startPos.x > startPos.x + moveDistance.x || startPos.y > startPos.y + moveDistance.y)
        {
            if (transform.position.x < startPos.x + moveDistance.x || transform.position.y < startPos.y + moveDistance.y || transform.position.z < startPos.z + moveDistance.z)
            {
                SwitchDirA();

            }
            else if (transform.position.x > startPos.x || transform.position.y > startPos.y || transform.position.z > startPos.z)
            {
                SwitchDirB();
            }
            return;
        }


        // Example: with start (0,0,0), moveDistance (5,0,0) and movement (2,0,0), once x passes 5
        // it snaps to 5 and movement becomes (-2,0,0); once x drops below 0 it snaps back to 0 and
        // moves forward again.
        if (transform.position.x > startPos.x + moveDistance.x || transform.position.y > startPos.y + moveDistance.y || transform.position.z > startPos.z + moveDistance.z)
        {
            SwitchDirA();            

        }
        else if (transform.position.x < startPos.x || transform.position.y < startPos.y || transform.position.z < startPos.z)
        {
            SwitchDirB();
        }


        
    }

    private void SwitchDirA()
    {
        transform.position = new Vector3(startPos.x + moveDistance.x, startPos.y + moveDistance.y, startPos.z + moveDistance.z);
        movement = new Vector3(-movement.x, -movement.y, -movement.z);

        if (moveOnce)
        {
            enabled = false;
        }

    }

    private void SwitchDirB()
    {
        transform.position = startPos;
        movement = new Vector3(-movement.x, -movement.y, -movement.z);

        if (moveOnce)
        {
            enabled = false;
        }
    }
}
