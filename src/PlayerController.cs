/*
 * Moves the one-player runner with a CharacterController: constant forward speed along z, sideways
 * from the Horizontal axis, and a jump from W or S when grounded. Gravity and vertical speed are
 * integrated by hand each frame, and the running sound plays only on the ground.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    [SerializeField] public float playerSpeed = 10.0f;

    private float gravity = 12.0f;

    [SerializeField] public float jumpSpeed = 8.0f;

    [SerializeField] private float verticalVelocity;

    private CharacterController controller;

    public AudioSource running;
    public AudioClip jump;

    private Animator animator;

    private Vector3 moveVector;

    // Start is called before the first frame update
    void Start()
    {
        // Start forces 10 over any inspector value; InteractionController changes it for buffs.
        playerSpeed = 10;
        controller = GetComponent<CharacterController>();
        animator = GetComponent<Animator>();
        running = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        movePlayer();
    }

    private void movePlayer()
    {
        moveVector = Vector3.zero;
        
        if((Input.GetKeyDown(KeyCode.W) && controller.isGrounded) || (Input.GetKeyDown(KeyCode.S) && controller.isGrounded))
        {
            verticalVelocity = jumpSpeed;
            animator.SetTrigger("jump");
            AudioSource.PlayClipAtPoint(jump, this.gameObject.transform.position);
        }
        else
        {
            animator.SetBool("isJumping", false);
            animator.SetBool("isRunning", true);
        }

        moveVector.x = Input.GetAxisRaw("Horizontal") * playerSpeed;
        moveVector.y = verticalVelocity;
        moveVector.z = playerSpeed;
        
        controller.Move(moveVector * Time.deltaTime);

        // isGrounded reflects this frame's Move; holding vertical speed at -2 keeps pressing into
        // the floor so the check stays true.
        if(controller.isGrounded)
        {
            if(animator.GetBool("isRunning") && running.isPlaying == false)
            {
                running.Play();
            }
            verticalVelocity = -2;
        }
        else
        {
            running.Stop();
            // Gravity is 12 per second: a jump at 8 drops to 2 after 0.5 seconds in the air.
            verticalVelocity -= gravity * Time.deltaTime;
        }
        
    }

}
