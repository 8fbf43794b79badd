/*
 * Hides the linked dialogue box as soon as a player-controlled object enters this trigger, however
 * long its text has been showing.
 */
using UnityEngine;

public class CloseDialogue : MonoBehaviour
{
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
        if (other.GetComponent<PlayerMovementScript>())
        {
            dialogueSystem.Close();
        }
    }
}
