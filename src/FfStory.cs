/*
 * Shows a three-line scripted monologue in a TextMeshPro box, advancing one line per
 * ShowNextDialogue call after OnStory reveals the panel, and hides it again once the lines run out
 * or SkipDialogue is called.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class FfStory : MonoBehaviour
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
        dialogueQueue.Enqueue("배앰\n여긴 어디지? 누군가 살았던 흔적이 있어...");
        dialogueQueue.Enqueue("배앰\n일기?");
        dialogueQueue.Enqueue("배앰\n'...---...'? 고대어잖아? 일단 이런 곳에 있는 책이나 일기는 무조건 중요한 거야! 일단 챙기고 빨리 뭉이를 찾아야 해!");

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
    /// Three lines take three calls counting the one from Start; the fourth finds the queue empty
    /// and hides the panel.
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
