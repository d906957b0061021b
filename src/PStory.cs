/*
 * Shows a two-line story dialogue, one line per ShowNextDialogue call. Awake hides the object, so
 * Start fills the queue only when OnStory first activates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class PStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // TMP 텍스트 컴포넌트
    private Queue<string> dialogueQueue = new Queue<string>(); // 대사 큐
    private bool isDialogueActive; // 대화 활성화 여부

    public void Awake()
    {
        this.gameObject.SetActive(false);
    }

    void Start()
    {
        // 대사 큐에 대사 추가
        dialogueQueue.Enqueue("뭉이\n이게... 구름 마을이라고...?");
        dialogueQueue.Enqueue("뭉이\n.....");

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

        string currentDialogue = dialogueQueue.Dequeue();
        dialogueText.text = currentDialogue;
    }

    /// <summary>
    /// Emptying the queue matters: Start will not refill it, so if the object is shown again, the
    /// next ShowNextDialogue call just ends the dialogue.
    /// </summary>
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
