/*
 * Shows a scripted conversation line by line in a TextMeshPro text and tints a stretch of it red.
 * It hides itself in Awake. Once active again, it loads and shows the first line in Start, then
 * advances one line per ShowNextDialogue call. The text colour is keyed to how many lines remain,
 * and white is restored at start, on the last line and when the conversation ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class NnStory : MonoBehaviour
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
        dialogueText.color = Color.white;
        // 대화 내용을 큐에 추가
        dialogueQueue.Enqueue("뭉이\n저 구름은...");
        dialogueQueue.Enqueue("□□□\n결국 빌이를 죽일려면 순수한 힘이 필요한 건가...?");
        dialogueQueue.Enqueue("□□□\n게다가 그 정도의 비를 흡수하는 데에도 순수한 힘이...");
        dialogueQueue.Enqueue("□□□\n순수한 힘은 대체 뭐지?");
        dialogueQueue.Enqueue("??\n엄마!");
        dialogueQueue.Enqueue("□□□\n...");
        dialogueQueue.Enqueue("□□□\n우리 용사님이 왜 이렇게 신나셨을까~");
        dialogueQueue.Enqueue("??\n검은 구름 이야기 또 해주세요!");
        dialogueQueue.Enqueue("□□□\n그렇게나 많이 들었는데 지루하진 않니?");
        dialogueQueue.Enqueue("??\n전혀요! 엄청 재밌어요!");
        dialogueQueue.Enqueue("□□□\n그래... 그럼...");
        dialogueQueue.Enqueue("□□□\n이야기를 다시 시작할 때야.");
        dialogueQueue.Enqueue("□□□\n너희는 여기서 멈춰서는 안돼, 다시 현실로 돌아가.");
        dialogueQueue.Enqueue("□□□\n그리고 망설이지 말고 계속해서 앞으로 나아가, 그리고... 그리고...");
        dialogueQueue.Enqueue("□□□\n모두를 구원해줘.");
        dialogueQueue.Enqueue("뭉이\n저는...");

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
        if (dialogueQueue.Count == 5)
        {
            dialogueText.color = Color.red;
        }
        if (dialogueQueue.Count == 1)
        {
            dialogueText.color = Color.white;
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
        dialogueText.color = Color.white;
        isDialogueActive = false;
        dialogueText.text = ""; // 대화창 초기화
        this.gameObject.SetActive(false); // 대화창 비활성화
    }
}
