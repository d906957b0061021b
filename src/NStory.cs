/*
 * Shows a short scripted conversation line by line in a TextMeshPro text. The object deactivates
 * itself in Awake. Once it is active again, Start queues the lines and shows the first. Each
 * ShowNextDialogue call shows the next, until an empty queue or SkipDialogue ends the conversation
 * by blanking the text and hiding the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class NStory : MonoBehaviour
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
        dialogueQueue.Enqueue("배아\n□□□아, 난 여기 남을게.");
        dialogueQueue.Enqueue("□□□\n뭐? 그게 무슨 소리야?!");
        dialogueQueue.Enqueue("배아\n빌이가 지상으로 내려간다면 수많은 사상자가 발생할거야. 그렇게 되면... 많은 구름들의 희생이 무의미해지고 말아.");
        dialogueQueue.Enqueue("□□□\n그렇지만 문을 잠그면 너도...!");
        dialogueQueue.Enqueue("배아\n그래, 문을 잠그는 대가로 모든 생명을 빼앗기겠지... 하지만 내 희생으로 시간을 끌 수 있어.");
        dialogueQueue.Enqueue("□□□\n미안해...");
        dialogueQueue.Enqueue("배아\n내 마지막 부탁을 들어줄 수 있어?");
        dialogueQueue.Enqueue("□□□\n당연하지!");
        dialogueQueue.Enqueue("배아\n그럼... 내 아들 배앰이를 만나면 절대 문지기가 되지 말라고 전해줘.");
        dialogueQueue.Enqueue("배앰\n어머니... 죄송합니다.");
        dialogueQueue.Enqueue("뭉이\n배앰아... 너...");
        dialogueQueue.Enqueue("배앰\n.....");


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
        // Assigning text replaces the previous line entirely; lines do not accumulate.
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
