/*
 * Shows a ten-line scripted conversation in a TextMeshPro box, one line per ShowNextDialogue call
 * once OnStory reveals the panel, and hides the panel when the lines run out or SkipDialogue
 * empties the queue.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class GggStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;
    private bool isDialogueActive = false;
    private Queue<string> dialogueQueue = new Queue<string>();
        /// <summary>
        /// Keeps Start, and so the first line, waiting until OnStory makes the object active.
        /// </summary>
        public void Awake()
    {
        this.gameObject.SetActive(false);
    }

    void Start()
    {
        dialogueQueue.Enqueue("뭉이\n어? 라임이?");
        dialogueQueue.Enqueue("뭉이\n라임아! 괜찮아? 그 녀석들은?");
        dialogueQueue.Enqueue("라임\n...나도 잘 모르겠어, 그 녀석들 자기들끼리 알 수 없는 언어로 대화하다 사라졌어.");
        dialogueQueue.Enqueue("뭉이\n그 녀석들, 무슨 속셈이지?");
        dialogueQueue.Enqueue("라임\n잠깐.");
        dialogueQueue.Enqueue("뭉이\n왜?");
        dialogueQueue.Enqueue("라임\n쉿.");
        dialogueQueue.Enqueue("라임\n이 소리 들려?");
        dialogueQueue.Enqueue("뭉이\n무슨 소리지?");
        dialogueQueue.Enqueue("라임\n...뛰어!!");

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
    /// The tenth line is shown on the tenth call counting Start's; the eleventh call hides the
    /// panel.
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
