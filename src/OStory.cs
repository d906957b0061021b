/*
 * Plays an eight-line scripted conversation in a TextMeshPro text. Awake hides the object; when it
 * is active again, Start queues the lines and shows the first, and each later ShowNextDialogue
 * call shows the next. When the queue runs out, or SkipDialogue is called, the text is cleared and
 * the object hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class OStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // 대화 내용을 표시할 UI Text
    private Queue<string> dialogueQueue = new Queue<string>(); // 대화 큐
    private bool isDialogueActive = false; // 대화 활성화 상태

    public void Awake()
    {
        // Start is not called while the object is inactive, so loading the lines waits for the
        // object to be activated rather than for scene load.
        this.gameObject.SetActive(false);
    }


    void Start()
    {
        // 대화 내용을 큐에 추가
        dialogueQueue.Enqueue("배앰\n뭉아, 내 생각에는 검은 구름의 약점이 순수한 힘만은 아닌 것 같아.");
        dialogueQueue.Enqueue("뭉이\n뭐?");
        dialogueQueue.Enqueue("배앰\n우리가 검은 구름의 분신과 싸웠던 때 기억나?");
        dialogueQueue.Enqueue("뭉이\n응. 그때 우리는 다이너마이트를 이용해서 검은 구름의 분신을 쓰러뜨렸잖아.");
        dialogueQueue.Enqueue("배앰\n그래, 사실 검은 구름은 폭발에 취약한 걸지도 몰라.");
        dialogueQueue.Enqueue("뭉이\n그렇지만 우리가 폭발물을 어디서 구할 수 있지?");
        dialogueQueue.Enqueue("배앰\n아마 구름 마을 어딘가에 폭발물 창고가 있을 거야. 방금 전 책에서 봤거든.");
        dialogueQueue.Enqueue("뭉이\n좋아, 그럼 출발하자.");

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
