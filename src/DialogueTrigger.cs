/*
 * Maps the serialized DialogueType to a manager call: 1 starts a plain dialogue, 2 starts an
 * upgrade offer, and 3 does nothing.
 */
using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    public Dialogue dialogue;
    [Range(1, 3)]
    public int DialogueType;

    public void TriggerDialogue ()
    {
        if (DialogueType == 1)
            FindObjectOfType<DialogueManager>().StartDialogue(dialogue);
        else if (DialogueType == 2)
            FindObjectOfType<DialogueManager>().StartUpgradeDialogue(dialogue);


    }

}
