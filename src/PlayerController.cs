/*
 * Handles player jumping and state. Space launches the body forward and up using up to two jumps,
 * which touching Towers-tagged objects refills. The material shows the jumps left, and falling
 * below y -5 raises the died flag that GameManager handles.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private int jumps = 2;
    public float forwardSpeed;
    public float jumpForce;
    public bool reachedPrism;
    public bool died;
    [SerializeField] Material fullJumps;
    [SerializeField] Material lastJump;
    [SerializeField] Material noJump;

    private AudioSource audioSource;

    private Rigidbody rb;
    private Renderer render;
    private bool isGrounded;
    private bool canMove;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        render = GetComponent<Renderer>();
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && jumps > 0)
        {
            Vector3 forwardMovement = transform.forward * forwardSpeed;
            Vector3 jumpMovement = Vector3.up * jumpForce;
            // Replaces the velocity outright, so each jump gives the same launch regardless of the
            // current motion.
            rb.velocity = forwardMovement + jumpMovement;
            audioSource.Play();
            jumps--;
        }
        // Runs every frame, so the material also updates after a tower contact refills the jumps.
        if(jumps == 0)
        {
            render.material = noJump;
        }
        if(jumps == 1)
        {
            render.material = lastJump;
        }
        if(jumps == 2)
        {
            render.material = fullJumps;
        }

        if (transform.position.y < -5)
        {
            died = true;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Towers")
        {
            jumps = 2;
        }
    }
}
