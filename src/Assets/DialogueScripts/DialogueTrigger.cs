/*
 * Sends its text and duration to the dialogue box the first time a player-controlled object
 * enters, then disarms itself, so isActive must start true for it to fire at all.
 */
using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    public string Dialogue;
    public float duration;
    public bool isActive;

    public DialogueBox dialogueSystem;
    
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
        if (isActive && other.GetComponent<PlayerMovementScript>())
        {
            dialogueSystem.SetDialogue(Dialogue, duration);
            isActive = false;
        }
    }
}
