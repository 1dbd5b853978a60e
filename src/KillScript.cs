/*
 * Freezes the game and shows a killed message and a restart button when the player enters this
 * trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class KillScript : MonoBehaviour
{
    public GameObject playerKilledText;  
    public GameObject restartButton;    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {   
            Debug.Log("Player Killed!");
            // A timeScale of zero halts physics and scaled time; RestartGame sets it back to 1
            // before reloading.
            Time.timeScale = 0f; 
            playerKilledText.SetActive(true); 
            restartButton.SetActive(true);    
        }
    }
    public void RestartGame()
    {
        Time.timeScale = 1f; 
        SceneManager.LoadScene(SceneManager.GetActiveScene().name); 
    }

}
