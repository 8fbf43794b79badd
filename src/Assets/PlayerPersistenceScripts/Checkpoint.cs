/*
 * Saves progress in PlayerPrefs under "Level" (the scene name) and "Checkpoint" (an id). It keeps
 * a static list of the checkpoints in the loaded scene so the player can be placed on the saved
 * one. A missing or reset save holds checkpoint -1, which a checkpoint's Awake turns into 1. New
 * games therefore start at the checkpoint whose identifier is 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Checkpoint : MonoBehaviour
{
    // Start is called before the first frame update




    public bool saveOnTouch = false;
    public int identifier;

    private static bool onStartDone;
    // Awake is called before any Start, so the player finds the checkpoints when it starts
    void Awake()
    {
        AllCheckpoints.Add(gameObject.GetComponent<Checkpoint>());
        onStart();
    }

    private void OnDestroy()
    {
        AllCheckpoints.Remove(this);
    }

    public static List<Checkpoint> AllCheckpoints = new List<Checkpoint>();


    public static void saveScene()
    {
        PlayerPrefs.SetString("Level", SceneManager.GetActiveScene().name);
    }

    public static void SetSaveScene(string scene)
    {
        PlayerPrefs.SetString("Level", scene);
    }

    public static void loadScene()
    {
        // Falls back to "LevelOne" when no level has been saved.
        SceneManager.LoadScene(PlayerPrefs.GetString("Level","LevelOne"));
    }

    private static void onStart()
    {
        
        if (!onStartDone && PlayerPrefs.GetInt("Checkpoint", -1) == -1)
        {
            PlayerPrefs.SetInt("Checkpoint", 1);
        }
    }

    private void Update()
    {
        
    }


    public static Checkpoint getCheckpoint(int id)
    {
        Checkpoint ret = null;

        // This is a linear scan: with duplicate identifiers the last match wins, and no match
        // returns null.
        AllCheckpoints.ForEach(delegate (Checkpoint thisCheckpoint)
        {
            print(thisCheckpoint.identifier);
            if (thisCheckpoint.identifier == id)
            {
                ret = thisCheckpoint;
            }
        });

        return ret;
    }

    public static void ResetSave()
    {
        PlayerPrefs.SetInt("Checkpoint", -1);
        // This overwrites "Level", so callers that want another level must set it afterwards.
        PlayerPrefs.SetString("Level", "LevelOne");
    }

    private void OnTriggerEnter(Collider other)
    {
        if (saveOnTouch)
        {
            if (other.GetComponent<PlayerMovementScript>())
            {
                PlayerPrefs.SetInt("Checkpoint", identifier);
                // The save happens once; later entries do not save again.
                saveOnTouch = false;

                print("checkpoint");
            }
        }
        
    }
}
