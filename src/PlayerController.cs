/*
 * Saves this object's starting position and moves it back there when ResetPosition is called.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Vector3 startPosition;

    void Start()
    {
        startPosition = transform.position;
    }

    public void ResetPosition()
    {
        transform.position = startPosition;
        Debug.Log("Player reset to starting position.");
    }

}
