/*
 * Shows a five-line scripted conversation in a TextMeshPro box after OnStory reveals the panel,
 * one line per ShowNextDialogue call, and hides the panel again when the queue is empty or
 * SkipDialogue is called.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class HhStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;
    private bool isDialogueActive = false;
    private Queue<string> dialogueQueue = new Queue<string>();
        /// <summary>
        /// Start, which queues and shows the first line, waits until OnStory activates the object.
        /// </summary>
        public void Awake()
    {
        this.gameObject.SetActive(false);
    }

    void Start()
    {
        dialogueQueue.Enqueue("배앰\n받아라 괴물!!!");
        dialogueQueue.Enqueue("검은 구름의 분신?\n나를...");
        dialogueQueue.Enqueue("검은 구름의 분신?\n너를...");
        dialogueQueue.Enqueue("배앰\n휴... 겨우 물리쳤어");
        dialogueQueue.Enqueue("뭉이\n아직 검은 구름의 수하들이 남았어! 빨리 도망치자!");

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
    /// Five lines take five calls counting Start's; the sixth hides the panel.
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
