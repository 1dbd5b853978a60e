/*
 * When the player enters this trigger, adds points to the scene's ScoreManager and then removes
 * this pickup.
 */
using UnityEngine;
using UnityEngine.UI;

public class DestroyApple : MonoBehaviour
{
    public int scoreValue = 1;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {

            ScoreManager scoreManager = FindObjectOfType<ScoreManager>();

            if (scoreManager != null) 
            {
                scoreManager.AddScore(scoreValue);
            }
            // This runs even when no ScoreManager was found, so the pickup always disappears on
            // contact.
            Destroy(gameObject);
        }
    }
    
}
