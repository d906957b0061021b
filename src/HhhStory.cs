/*
 * Shows a single scripted line in a TextMeshPro box once OnStory reveals the panel, and hides the
 * panel on the next ShowNextDialogue call or on SkipDialogue.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class HhhStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;
    private bool isDialogueActive = false;
    private Queue<string> dialogueQueue = new Queue<string>();
        public void Awake()
    {
        this.gameObject.SetActive(false);
    }

    void Start()
    {
        dialogueQueue.Enqueue("뭉이\n배앰아 도와줘!");

        StartDialogue();
    }

    public void OnStory()
    {
        this.gameObject.SetActive(true);
    }
    void StartDialogue()
    {
        isDialogueActive = true;
        ShowNextDialogue();
    }

    /// <summary>
    /// Start's call shows the only line and leaves the queue empty, so the first outside call goes
    /// straight to EndDialogue.
    /// </summary>
    public void ShowNextDialogue()
    {
        if (dialogueQueue.Count == 0)
        {
            EndDialogue();
            return;
        }

        string line = dialogueQueue.Dequeue();

        dialogueText.text = line;
    }

    public void SkipDialogue()
    {
        dialogueQueue.Clear();
        EndDialogue();
    }

    void EndDialogue()
    {
        isDialogueActive = false;
        dialogueText.text = "";
        this.gameObject.SetActive(false);
    }
}
