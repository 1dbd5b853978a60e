/*
 * When the player enters this trigger, waits one second and then pauses the game and shows a win
 * label and a restart button; RestartGame unpauses and reloads the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Flag : MonoBehaviour
{
    public GameObject gameOverLabel; 
    public bool isGameOver = false;
    public GameObject restartButton; 
    public string labelMessage = "You Win!"; 
    

     void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            StartCoroutine(StopGameWithDelay());
        }
    }

    System.Collections.IEnumerator StopGameWithDelay()
    {
        // The wait runs in scaled time, and it finishes before timeScale is set to zero.
        yield return new WaitForSeconds(1f);
        Time.timeScale = 0f;
        gameOverLabel.SetActive(true);
        gameOverLabel.GetComponent<Text>().text = labelMessage;

        
        restartButton.SetActive(true);

        Debug.Log("Player touched the flag. Game Over!");
    }

 

    public void RestartGame()
    {   
            // timeScale is global and carries over into the reloaded scene, so it is reset first
            // to avoid starting frozen.
            Time.timeScale = 1f;
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
