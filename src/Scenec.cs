using UnityEngine;
using UnityEngine.SceneManagement;

public class Scenec : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void idexScene()
    {
        // Loads build index 1, so Build Settings order decides the destination.
        SceneManager.LoadScene(1);
    }
}
