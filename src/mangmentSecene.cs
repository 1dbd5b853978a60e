/*
 * Menu actions that load scenes by build index and toggle a high-score panel; Start shows the
 * stored high score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mangmentSecene : MonoBehaviour
{ 
    public GameObject scoreHigh;
    public Text highScoreText;

    void Update()
    {
        
    }

    public void level1()
    {
        SceneManager.LoadScene(2);   
    }

    public void goHome()
    {
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Hides the panel if it is active and shows it otherwise.
    /// </summary>
    public void Show()
    {
        if(scoreHigh.active)
        {
            scoreHigh.SetActive(false);
            return;
        }
        scoreHigh.active = true;
    }
    void Start()
    {
        
        int highScore = PlayerPrefs.GetInt("HighScore", 0);
        highScoreText.text = highScore.ToString();
    }
}
