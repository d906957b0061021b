/*
 * Shows a fixed scripted conversation one line at a time in a TextMeshPro text. Awake deactivates
 * the object, and Start waits until it is active again, as OnStory makes it; Start then queues
 * every line and shows the first. Each ShowNextDialogue call replaces the text with the next
 * queued line. The call after the last line, or SkipDialogue, clears the text and hides the object
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class LStory : MonoBehaviour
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
        dialogueQueue.Enqueue("배앰\n누구지?");
        // Each entry is a speaker label, a newline, then the spoken text, so the label shows as
        // the first line of the text box.
        dialogueQueue.Enqueue("구름?\n...날 찾아온 이유는 뭐지?");
        dialogueQueue.Enqueue("□□□\n으음... 넌 누구야?");
        dialogueQueue.Enqueue("뭉이\n이 목소리... 어딘가에서 들어본 것 같은데...");
        dialogueQueue.Enqueue("구름?\n내 질문에 답해라.");
        dialogueQueue.Enqueue("□□□\n그냥 길을 잃었어!");
        dialogueQueue.Enqueue("구름?\n...구름 마을은 오른쪽이다. 네가 있을 곳으로 돌아가.");
        dialogueQueue.Enqueue("□□□\n고마워! 근데 너는 여기서 사는 거야? 외롭지 않아?");
        dialogueQueue.Enqueue("구름?\n무슨 말을 하고 싶은 거지?");
        dialogueQueue.Enqueue("□□□\n나랑 같이 구름 마을에 가지 않을래?");
        dialogueQueue.Enqueue("구름?\n난 그딴 구역질 나는 곳에 두 번 다시 돌아가지 않아.");
        dialogueQueue.Enqueue("□□□\n왜? 무슨 일 있었어?");
        dialogueQueue.Enqueue("구름?\n그래... 네가 그렇게 좋아하는 구름 마을의 실상을 알려주지.");
        dialogueQueue.Enqueue("배앰\n구름 마을의 실상이라니... 도대체 구름 마을엔 무슨 일이 있었던 거지?");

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
        // An empty queue means the last line is already on screen, so this call ends the
        // conversation instead of dequeuing.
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
