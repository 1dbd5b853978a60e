/*
 * Reads the keyboard each frame to move sideways, turn the sprite to face the way it moves, set a
 * running animation flag, and jump when on the ground.
 */
using UnityEngine;

public class player : MonoBehaviour
{
    public float moveSpeed = 5f;
    public float jumpforce = 10f;
    private bool facingRight = true;
    public Rigidbody2D rb;
    private SpriteRenderer spriteRenderer;
    public Animator animator;


    public Transform groundCheck;
    public LayerMask groundLayer;  
    public float groundRadius = 0.2f;
    private bool isGrounded;


    // Start is called before the first frame update
    void Start()
    {
        // rb is replaced with this object's own Rigidbody2D, whatever was assigned in the
        // Inspector.
        rb = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        float movement = 0f;

        // Move left (A key)
        if (Input.GetKey(KeyCode.A))
        {
            animator.SetBool("isRunning", true);
            movement = -1f;
            // Translate moves the transform directly, not through rb's velocity; at moveSpeed 5
            // and 60 frames per second, each frame moves about 0.083 units.
            transform.Translate(Vector3.right * movement * moveSpeed * Time.deltaTime);
            // The sprite flips only when the direction changes.
            if (facingRight)
            {
                flip();
            }
        }
        // Move right (D key)
        else if (Input.GetKey(KeyCode.D))
        {
            animator.SetBool("isRunning", true);
            movement = 1f;
            transform.Translate(Vector3.right * movement * moveSpeed * Time.deltaTime);
            if (!facingRight)
            {
                flip();
            }
        }
        else 
        {
            animator.SetBool("isRunning", false);
        }

       
         // The player counts as grounded when any collider on groundLayer overlaps a circle of
         // groundRadius around groundCheck.
         isGrounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, groundLayer);

      
        // The near-zero vertical speed check blocks a jump while the body is still rising or
        // falling, even if the circle touches ground.
        if (Input.GetKeyDown(KeyCode.Space) && isGrounded && Mathf.Abs(rb.velocity.y) < 0.1f)
        {
            rb.velocity = new Vector2(rb.velocity.x, jumpforce);
        }
    }

    /// <summary>
    /// Negating the x scale mirrors the sprite and its children; facingRight tracks which way it
    /// now faces.
    /// </summary>
    private void flip(){
        facingRight = !facingRight;
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }
}
