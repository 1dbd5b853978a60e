using UnityEngine;

public class endgame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }



    /// <summary>
    /// Application.Quit closes a built player but does nothing in the editor.
    /// </summary>
    public void endgame1()
    {
        Application.Quit();
    }
}
