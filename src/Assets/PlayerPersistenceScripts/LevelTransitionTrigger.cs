using UnityEngine;

public class LevelTransitionTrigger : MonoBehaviour
{
    // Start is called before the first frame update
    public string TargetLevel = "";
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        print ("OnTriggerEnter");
        if (other.GetComponent<PlayerMovementScript>())
        {
            // Resets first so the checkpoint restarts, then the target level replaces LevelOne
            // before loading.
            Checkpoint.ResetSave();
            Checkpoint.SetSaveScene(TargetLevel);
            Checkpoint.loadScene();
        }
    }
}
