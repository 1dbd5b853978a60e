/*
 * Each frame, puts this object at the player's position plus a fixed offset, and can keep x and y
 * inside a rectangle.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraFollow : MonoBehaviour
{
    public Transform player;
    public Vector3 offset;

    [Header("Clamp Camera Position (Optional)")]
    public bool enableClamp = false;
    public Vector2 minClamp;  
    public Vector2 maxClamp;  

    /// <summary>
    /// LateUpdate runs after every Update call, so the position read here includes the player's
    /// movement from this frame.
    /// </summary>
    void LateUpdate()
    {
        if (player != null)
        {
            Vector3 targetPosition = player.position + offset;

            if (enableClamp)
            {
                // Clamp the camera position
                targetPosition.x = Mathf.Clamp(targetPosition.x, minClamp.x, maxClamp.x);
                targetPosition.y = Mathf.Clamp(targetPosition.y, minClamp.y, maxClamp.y);
            }

            transform.position = targetPosition;
        }
    }
}
