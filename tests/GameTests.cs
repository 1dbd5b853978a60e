// The tests share the engine's state, so they sit in one class and run one after the other.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// GetTempFileName creates an empty file, so each test starts with no saved scores.
    /// </summary>
    string prefs = System.IO.Path.GetTempFileName();

    /// <summary>
    /// xUnit builds a new instance for every test. Without resetting the time scale here, a test
    /// that ends paused at 0 would freeze the next one.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.path = prefs;
        Time.timeScale = 1f;
        Host.Open();
    }

    static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.True(Host.Do(command), command);
        }
    }

    static T Find<T>() => MonoBehaviour.FindObjectOfType<T>();

    static float X => Find<player>().transform.position.x;

    static string Scores => Find<ScoreManager>().scoreText.text + ", " + Find<ScoreManager>().highScoreText.text;

    /// <summary>
    /// Gives null for a hidden label, so a hidden label can be told apart from an empty one.
    /// </summary>
    static string Shown(GameObject label) => label.activeInHierarchy ? label.GetComponent<Text>().text : null;

    [Fact]
    public void Run()
    {
        // "play" and then "level1" go from Title to Menu to Level1, as Navigation checks.
        Play("play", "level1", "d 10");
        Assert.True(X > 0 && Find<Animator>().GetBool("isRunning"));
        Play("a 20");
        Assert.True(X < 0 && Find<player>().transform.localScale.x < 0);
        Play("wait 1");
        Assert.False(Find<Animator>().GetBool("isRunning"));
    }

    [Fact]
    public void JumpOnlyFromTheGround()
    {
        Play("play", "level1", "space");
        player hero = Find<player>();
        // Move runs before Update, so the jump speed set during this frame's Update is still
        // unchanged when read here.
        Assert.Equal(hero.jumpforce, hero.rb.velocity.y);
        // At the top the speed is near zero: only the ground check stops this jump.
        Play("wait 60", "space");
        Assert.True(hero.rb.velocity.y < 0.1f);
        // After 80 more frames the player is back on the ground, so space jumps again.
        Play("wait 80", "space");
        Assert.Equal(hero.jumpforce, hero.rb.velocity.y);
    }

    [Fact]
    public void CameraFollowsWithinItsClamp()
    {
        Play("play", "level1", "d 60");
        CameraFollow view = Find<CameraFollow>();
        Assert.Equal(X + view.offset.x, view.transform.position.x, 3);
        Play("d 120");
        // After 180 frames, x plus the offset of 1 passes 12, and the camera stops at the clamp.
        Assert.True(X + view.offset.x > view.maxClamp.x && view.transform.position.x == view.maxClamp.x);
    }

    [Fact]
    public void ApplesScoreAndKeepTheBest()
    {
        Play("play", "level1", "d 30");
        Assert.Equal("Score: 1, High Score: 1", Scores);
        // The apple at x 3 is gone. Destroyed objects drop out of the search, so the first apple
        // left is at 4.
        Assert.Equal(4, Find<DestroyApple>().transform.position.x);
        // A later run shows the saved best, and a lower score keeps it.
        Play("d 30");
        // Setting the path drops the cached values, so only what was saved to the file carries
        // into the next run.
        PlayerPrefs.path = prefs;
        Play("home", "level1", "d 30");
        Assert.Equal("Score: 1, High Score: 3", Scores);
        PlayerPrefs.path = prefs;
        // Reading the file again shows that 3, the score from collecting all three apples, was
        // saved.
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore", 0));
        // Without a ScoreManager the apple still goes.
        Object.Destroy(Find<ScoreManager>().gameObject);
        Play("d 15");
        Assert.Equal(5, Find<DestroyApple>().transform.position.x);
    }

    [Fact]
    public void FlagWinsAfterOneSecond()
    {
        // The player reaches the flag in the last frames of this run.
        Play("play", "level1", "d 170", "wait 50");
        Flag flag = Find<Flag>();
        // The restart button is still hidden, so Do refuses it.
        Assert.True(Time.timeScale == 1f && Shown(flag.gameOverLabel) == null && !Host.Do("restart"));
        Play("wait 15");
        Assert.True(Time.timeScale == 0f && Shown(flag.gameOverLabel) == "You Win!");
        Play("restart");
        Assert.Equal(1f, Time.timeScale);
        // The three apples passed on the way to the flag give the high score of 3, even though the
        // prefs file started empty.
        Assert.Equal("Score: 0, High Score: 3", Scores);
    }

    [Fact]
    public void HazardFreezesUntilRetry()
    {
        Play("play", "level1", "a 60");
        // Running left reaches the hazard at x −5.
        Assert.True(Time.timeScale == 0f && Shown(Find<KillScript>().playerKilledText) != null);
        Play("retry");
        Assert.True(Time.timeScale == 1f && X == 0);
    }

    [Fact]
    public void SignShowsItsMessageForItsDuration()
    {
        Play("play", "level1", "d 90");
        RadiusTextTrigger sign = Find<RadiusTextTrigger>();
        Assert.Equal(sign.messageToShow, Shown(sign.messageText.gameObject));
        Play("wait 300");
        Assert.Null(Shown(sign.messageText.gameObject));
        // The sign shows again only after leaving and re-entering, because a trigger enter is sent
        // only when an overlap starts anew.
        Play("a 30", "d 30");
        Assert.Equal(sign.messageToShow, Shown(sign.messageText.gameObject));
    }

    [Fact]
    public void ResetPutsThePlayerBack()
    {
        Play("play", "level1", "d 30", "reset");
        Assert.True(X == 0 && Find<player>().transform.position.y == 2.5f);
    }

    [Fact]
    public void Navigation()
    {
        Play("play", "level1", "home");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Play("home");
        Assert.Equal("Title", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuTogglesTheSavedHighScore()
    {
        // The panel is the menu's only text.
        Play("play", "highscore");
        Assert.Equal("0", Find<Text>()?.text);
        Play("highscore");
        Assert.Null(Find<Text>());
        // The value is set but not saved. The cached values survive the reload, so the menu still
        // reads 7.
        PlayerPrefs.SetInt("HighScore", 7);
        Play("home", "play", "highscore");
        Assert.Equal("7", Find<Text>()?.text);
    }

    [Fact]
    public void Quit()
    {
        Play("quit");
        Assert.True(Application.quitRequested);
    }
}
