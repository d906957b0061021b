/*
 * Shows a three-line scripted exchange in a TextMeshPro text, one line per ShowNextDialogue call,
 * once the object that Awake hid is active again. Start queues the lines and shows the first. The
 * call after the third line, or SkipDialogue, blanks the text and hides the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class NnnStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // 대화 내용을 표시할 UI Text
    private Queue<string> dialogueQueue = new Queue<string>(); // 대화 큐
    private bool isDialogueActive = false; // 대화 활성화 상태

    public void Awake()
    {
        this.gameObject.SetActive(false);
    }


    void Start()
    {
        // 대화 내용을 큐에 추가
        dialogueQueue.Enqueue("배앰\n뭉아, 준비됐어?");
        dialogueQueue.Enqueue("뭉이\n당연하지...");
        dialogueQueue.Enqueue("배앰\n이제 현실로 돌아갈 때야, 가자.");

        // After this call two lines remain, so the third ShowNextDialogue call is the one that
        // ends the conversation.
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

        string dialogueLine = dialogueQueue.Dequeue();
        dialogueText.text = dialogueLine;
    }

    public void SkipDialogue()
    {
        // 대화를 스킵하여 모든 대화를 끝냄
        dialogueQueue.Clear();
        EndDialogue();
    }

    void EndDialogue()
    {
        isDialogueActive = false;
        dialogueText.text = ""; // 대화창 초기화
        this.gameObject.SetActive(false); // 대화창 비활성화
    }
}
