using UnityEngine;

public class NewGameButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void NewGame()
    {
        // Clears the saved checkpoint and level first, so loading starts LevelOne fresh.
        Checkpoint.ResetSave();
        Checkpoint.loadScene();
    }


}
