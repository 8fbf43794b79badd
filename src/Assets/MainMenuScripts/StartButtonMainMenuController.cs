using UnityEngine;
using UnityEngine.SceneManagement;

public class StartButtonMainMenuController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void DoStuff()
    {
        // Loads LevelScene directly, not the level saved by Checkpoint.
        SceneManager.LoadScene("LevelScene");
    }
}
