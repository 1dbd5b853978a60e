/*
 * Loads the scene at build index 1 when gohome is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sceneMa : MonoBehaviour
{
    public void gohome()
    {
        SceneManager.LoadScene(1);
    }
}
