/*
 * Runs a dialogue box by queuing a dialogue's sentences and typing each one letter by letter, one
 * letter per frame. StartDialogue and StartUpgradeDialogue load the queue, open the box and show
 * the first sentence. Each further DisplayNextSentance call shows the next one. The shared type
 * field decides whether emptying the queue of an upgrade dialogue also calls Upgrade on the object
 * tagged UpgradeSword before the box closes. Start must run before either start call, since it
 * creates the queue.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class DialogueManager : MonoBehaviour
{
    public Text dialogueText;
    public Text nameText;
    public Text nextText;
    public Text stopText;
    public Animator boxAnim;
    public Animator startAnim;
    private Queue<string> sentences;
    /// <summary>
    /// 1 means a plain dialogue and 2 means an upgrade offer; DisplayNextSentance reads it.
    /// </summary>
    private int type;

    void Start()
    {

        sentences = new Queue<string>();
    }

    public void StartDialogue(Dialogue dialogue)
    {
        nextText.text = "Далее >>";
        stopText.text = "";
        type = 1;
        boxAnim.SetBool("boxOpen", true);
        startAnim.SetBool("startOpen", false);
        nameText.text = dialogue.name;

        // Dropping any sentences left from an earlier dialogue keeps them from showing up in this
        // one.
        sentences.Clear();

        foreach(string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        
        DisplayNextSentance();
    }

    /// <summary>
    /// Same as StartDialogue except type 2. For example, with three sentences the third press shows
    /// the last sentence with the relabelled buttons, and the fourth press runs the upgrade.
    /// </summary>
    public void StartUpgradeDialogue(Dialogue dialogue)
    {
        nextText.text = "Далее >>";
        stopText.text = "";
        type = 2;
        boxAnim.SetBool("boxOpen", true);
        startAnim.SetBool("startOpen", false);
        nameText.text = dialogue.name;

        sentences.Clear();

        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        
        DisplayNextSentance();
    }

    public void DisplayNextSentance()
    {

        // With one sentence left in the upgrade offer, the buttons are relabelled so the last press
        // reads as accepting the upgrade.
        if (sentences.Count == 1 && type == 2)
        {
            nextText.text = "Улучшить";
            stopText.text = "Нет";
        }

        // Only an upgrade dialogue that has run out of sentences buys the upgrade; the checks
        // below then close the box.
        if (sentences.Count == 0 && type == 2)
        {
            GameObject.FindGameObjectWithTag("UpgradeSword").GetComponent<UpgradeSword>().Upgrade();
        }
        

        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }
        

        string sentence = sentences.Dequeue();
        // Stops a sentence still being typed, so two typing loops never append to the same text.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
    }

    IEnumerator TypeSentence (string sentence)
    {
        dialogueText.text = "";
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            yield return null;
        }
    }

    public void EndDialogue()
    {
        // Only closes the box animation; the queue and the button labels stay as they are until
        // the next start call.
        boxAnim.SetBool("boxOpen", false);
    }

}
