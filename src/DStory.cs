/*
 * Shows a six-line scripted conversation one line at a time in a TextMeshPro box: Start queues
 * each entry as speaker name, newline, line and shows the first, ShowNextDialogue shows the next,
 * and the panel hides when the queue runs out or SkipDialogue empties it.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class DStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;
    private bool isDialogueActive = false;
    private Queue<string> dialogueQueue = new Queue<string>();

    /// <summary>
    /// Start runs only while the object is active, so hiding it here holds the first line back
    /// until OnStory activates it.
    /// </summary>
    public void Awake()
    {
        this.gameObject.SetActive(false);
    }

    void Start()
    {
        dialogueQueue.Enqueue("뭉이\n이 흔적은...");
        dialogueQueue.Enqueue("배앰\n아마도 네가 생각하는 게 맞을 거야.");
        dialogueQueue.Enqueue("라임\n검은 구름의 수하들...");
        dialogueQueue.Enqueue("뭉이\n마침 잘 됐네! 이 흔적을 따라가면 검은 구름의 수하들을 잡을 수 있을 거야!");
        dialogueQueue.Enqueue("배앰\n좋아! 그 녀석들을 혼내주자고!");
        dialogueQueue.Enqueue("라임\n...");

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
