using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() { }

    // Update is called once per frame
    void Update() { 
        // Reloads the scene named "Main" every frame for as long as this object exists.
        SceneManager.LoadScene("Main");
    }
}
