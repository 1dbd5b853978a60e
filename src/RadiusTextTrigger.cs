/*
 * Shows a text message when the player enters this trigger and hides it again after
 * displayDuration seconds; the text starts hidden.
 */
using UnityEngine;
using UnityEngine.UI;  

public class RadiusTextTrigger : MonoBehaviour
{
    public Text messageText;
    public string messageToShow = "Hello, Player!";  
    public float displayDuration = 5f;  
    /// <summary>
    /// Blocks new triggers while a message is showing; only HideMessage clears it, so entering
    /// again during the display does nothing.
    /// </summary>
    private bool isPlayerInRange = false;

    void Start()
    {
        if (messageText != null)
        {
            messageText.text = "";  
            messageText.gameObject.SetActive(false);  
        }
    } 

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") && !isPlayerInRange) 
        {
            isPlayerInRange = true;  
            ShowMessage();
        }
    }

    void ShowMessage()
    {   
        if (messageText != null)
        {
            messageText.gameObject.SetActive(true);  
            messageText.text = messageToShow;  
            // HideMessage is called by name after displayDuration seconds in scaled time.
            Invoke("HideMessage", displayDuration);  
        }
    }

    void HideMessage()
    {   
        if (messageText != null)
        {
            messageText.gameObject.SetActive(false);  
        }
        isPlayerInRange = false; 
    }
}
