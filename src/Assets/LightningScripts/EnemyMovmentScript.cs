/*
 * Walks a CharacterController enemy along the ground, turns it around when it hits a wall, and
 * hurts the player on contact. Each frame it first reads the collision flags left by the previous
 * Move. It then gives a grounded enemy a fixed horizontal speed, adds gravity and moves the
 * controller. The moveRight flag carries the walking direction from one frame to the next.
 */
using UnityEngine;

public class EnemyMovmentScript : MonoBehaviour
{
    public Animator anim;
    /// <summary>
    /// Gravity in units per second squared. It is subtracted from velocity.y every frame, even when
    /// grounded, so the enemy keeps pressing into the floor.
    /// </summary>
    float gravity = 400;

    float incrSpeed = 1;
    Vector3 velocity = Vector3.zero;
    CharacterController controller;

    float speed;
    public Transform Player;
    public Transform Cop;
    public float maxSpeed;
    public float acceleration;
    public float deceleration;
    public float JumpForce;
    public float midairAccelerationMultipier;
    private bool isJump, isWalking;
    bool touchedCeiling;
    bool Direction;
    bool moveRight;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        controller = GetComponent<CharacterController>();

    }

    // Update is called once per frame
    void Update()
    {
        doCollisionStuff();

        if (controller.isGrounded)
        {
            // moveRight is flipped here, but the sign check below sets it back from velocity.x, so
            // a grounded enemy keeps its direction until a side hit in doCollisionStuff inverts
            // the flag. Example: with moveRight true, velocity becomes +maxSpeed and the flag
            // becomes false, then velocity.x > 0 sets it back to true.
            if (moveRight)
            {
                // Mirrors the Cop transform, with a negative x scale while walking right and a
                // positive one while walking left.
                Cop.transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, 1);
                velocity = new Vector3(maxSpeed, 0, 0);

                moveRight = false;

                if (gameObject.GetComponent<Node>())
                {
                    gameObject.GetComponent<Node>().icon.transform.localScale = new Vector3(0.06f, 0.06f, 0.06f);
                }
            }
            else
            {
                Cop.transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, 1);
                
                velocity = new Vector3(-maxSpeed, 0, 0);
                
                moveRight = true;

                if (gameObject.GetComponent<Node>())
                {
                    gameObject.GetComponent<Node>().icon.transform.localScale = new Vector3(0.06f, 0.06f, 0.06f);
                }

            }
        }

        else
        {
            // In the air, the horizontal speed from the last grounded frame is kept.
            velocity = new Vector3(velocity.x, velocity.y, 0);
        }
        
        
        
        

        if (velocity.x>0)
        {
            if (moveRight)
            {
                incrSpeed += 0.02f;
            }
            else
            {
                incrSpeed = 1;
            }
            moveRight = true;
        }
        else if (velocity.x < 0)
        {
            if (moveRight)
            {
                incrSpeed = 1;
            }
            else
            {
                incrSpeed += 0.02f;
            }
            moveRight = false;
        }
        else
        {
            incrSpeed = 1;
        }

        velocity.y -= gravity * Time.deltaTime;
        controller.Move(velocity * Time.deltaTime);

    }

    /// <summary>
    /// Each contact costs the player 35 HP, which PlayerHealth ignores during its invulnerability
    /// window.
    /// </summary>
    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if(hit.gameObject.GetComponent<PlayerHealth>())
        {
            hit.gameObject.GetComponent<PlayerHealth>().Damage(35);
            print("2");
        }
    }



    void PlaySound(AudioClip soundName)
    {
        AudioSource aud = GetComponent < AudioSource>();
        if (!aud.isPlaying || aud.clip!=soundName)
        {
            aud.clip = soundName;
            aud.Play();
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

            if (!moveRight)
            {
                moveRight = true;
            }
            else if (moveRight) 
            {
                moveRight = false;
            }


        }

        if ((controller.collisionFlags & CollisionFlags.Above) != 0 && !touchedCeiling)
        {
            velocity.y = 0;
            touchedCeiling = true;
        }
    }
}
