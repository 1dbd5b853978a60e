using UnityEngine;

public class jumpsript : MonoBehaviour
{
    public float moveSpeed = 5f;
    public float jumpForce = 10f;

    private bool facingRight = true;
    private Rigidbody2D rb;

    public Transform groundCheck;
    public LayerMask groundLayer;
    public float groundRadius = 0.2f;
    /// <summary>
    /// Starts true here, while player keeps it false until its first ground check.
    /// </summary>
    private bool isGrounded = true;
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
