/*
 * Moves the player's CharacterController from the arrow keys and Space each frame. It builds a
 * velocity through gravity, walking, jumping and collision steps, applies it, then pins the player
 * to z = 0. Start places the player on the saved checkpoint, which depends on the checkpoints
 * registering themselves in Awake.
 */
using UnityEngine;

public class PlayerMovementScript : MonoBehaviour
{
    public float gravity = 20f;

    float speed;
    public float maxSpeed;
    public float acceleration;
    public float deceleration;
    public float JumpForce;
    public float midairAccelerationMultipier;
    private bool isJump, isWalking;
    CharacterController controller;
    Animator Anim;
    Vector3 velocity;
    bool touchedCeiling;
    bool Direction;

    // Start is called before the first frame update
    void Start()
    {
        Anim = gameObject.GetComponent<Animator>();
        controller = gameObject.GetComponent<CharacterController>();
        velocity = new Vector3();

        ResetPos();

    }

    // Update is called once per frame
    void Update()
    {
        doMovement();
        doAnimations();
    }

    private void doMovement()
    {
        // Gravity runs before jump because it zeroes velocity.y on the ground, and in the other
        // order the jump speed would be wiped. The collision flags come from the previous frame's
        // Move.
        doGravity();
        doWalking();
        doJump();
        doCollisionStuff();

        controller.Move(new Vector3(velocity.x * Time.deltaTime, velocity.y * Time.deltaTime, velocity.z * Time.deltaTime));

        // The controller is disabled while its transform is written directly, the same way
        // ResetPos does it.
        controller.enabled = false;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        controller.enabled = true;
    }

    private void doGravity()
    {
        if (controller.isGrounded)
        {
            velocity.y = 0;
            isJump = false;
            return;
        }
        velocity.y -= gravity * Time.deltaTime;
    }

    private void doWalking()
    {
        float effectiveAcceleration = acceleration;
        if (!controller.isGrounded)
        {
            effectiveAcceleration *= midairAccelerationMultipier;
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // Pressing against the current motion on the ground drops speed to zero first, so
            // turning is immediate; in the air the player has to slow down through the
            // acceleration instead.
            if (speed > 0 && controller.isGrounded)
            {
                speed = 0;
            }
            speed -= effectiveAcceleration * Time.deltaTime;
            isWalking = true;
            Direction = false;
            if (speed < -maxSpeed)
            {
                speed = -maxSpeed;
            }

        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            if (speed < 0 && controller.isGrounded)
            {
                speed = 0;
            }
            speed += effectiveAcceleration * Time.deltaTime;
            isWalking = true;
            Direction = true;
            if (speed > maxSpeed)
            {
                speed = maxSpeed;
            }


        }
        else if (controller.isGrounded)
        {
            // This slows the player exponentially: deceleration 5 at 0.02 s per frame multiplies
            // speed by 0.9. In the air with no key pressed, speed is kept.
            speed *= (1 - deceleration * Time.deltaTime);
            isWalking = false;
        }

        // Facing follows the last arrow key pressed and is shown by the sign of the x scale.
        if (Direction)
        {
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        else
        { 
            transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }

        velocity.x = speed;
    }

    private void doJump()
    {
        // This uses GetKey rather than GetKeyDown, so holding Space jumps again on landing.
        if (controller.isGrounded && Input.GetKey(KeyCode.Space))
        {
            velocity.y = JumpForce;
            isJump = true;
        }
    }

    private void doCollisionStuff()
    {
        if (controller.isGrounded)
        {
            touchedCeiling = false;
        }

        if ((controller.collisionFlags & CollisionFlags.Sides) != 0)
        {
            speed = 0;
        }

        // A ceiling hit stops upward motion once per airtime, and touchedCeiling resets on the
        // ground.
        if ((controller.collisionFlags & CollisionFlags.Above) != 0 && !touchedCeiling)
        {
            velocity.y = 0;
            touchedCeiling = true;
        }
    }

    private void doAnimations()
    {
        Anim.SetBool("Jump", isJump);
        Anim.SetBool("Walking", isWalking);
    }

    public void ResetPos()
    {
        controller.enabled = false;
        // An id with no matching checkpoint leaves the player where the scene placed it.
        Checkpoint checkpoint = Checkpoint.getCheckpoint(PlayerPrefs.GetInt("Checkpoint"));
        if (checkpoint)
        {
            transform.position = checkpoint.transform.position;
        }
        controller.enabled = true;
    }
}
