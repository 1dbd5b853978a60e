/*
 * Keeps the current score and a high score stored in PlayerPrefs, and updates both labels as
 * points are added.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public Text scoreText;
    public Text highScoreText;
    private int score = 0;
    private int highScore = 0;



    void Start()
    {
        highScore = PlayerPrefs.GetInt("HighScore", 0);
        UpdateHighScoreText();
    }

    public void AddScore(int amount)
    {
        score += amount;
        UpdateScoreText();


        // The saved value changes only when it is beaten: with a stored 5, scores up to 5 save
        // nothing, and 6 saves 6.
        if (score > highScore)
        {
            highScore = score;
            UpdateHighScoreText();
            
            PlayerPrefs.SetInt("HighScore", highScore);
            PlayerPrefs.Save(); 
        }
    }

    void UpdateScoreText()
    {
        scoreText.text = "Score: " + score.ToString();
    }

    void UpdateHighScoreText()
    {
        highScoreText.text = "High Score: " + highScore.ToString();
    }

}
