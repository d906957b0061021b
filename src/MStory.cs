/*
 * Plays a scripted conversation through a TextMeshPro label, advancing one queued line per
 * ShowNextDialogue call. Start fills the queue and shows the first line as soon as the object is
 * first active. Running out of lines or calling SkipDialogue blanks the label and deactivates the
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class MStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // 대화 내용을 표시할 UI TextMeshProUGUI
    private Queue<string> dialogueQueue = new Queue<string>(); // 대화 큐
    private bool isDialogueActive = false; // 대화 활성화 상태

    public void Awake()
    {
        // Deactivating here keeps Start from running at load; Unity defers Start until the object
        // is active again.
        this.gameObject.SetActive(false);
    }


    void Start()
    {
        // 대화 내용을 큐에 추가
        dialogueQueue.Enqueue("배앰\n이 책들은... 읽을 수 있는 건가?");
        dialogueQueue.Enqueue("□□□\n안녕 빌아? 오늘은 내 친구를 대려왔어!");
        dialogueQueue.Enqueue("배아\n안녕? 나는 배아라고 해!");
        dialogueQueue.Enqueue("빌\n너는 그때 그...");
        dialogueQueue.Enqueue("배아\n미안... 그때 널 도와주지 못해서... 사과하고 싶었어, 정말 미안해");
        dialogueQueue.Enqueue("빌\n괜찮아, 그건 네 잘못이 아냐, 썩어빠진 어른들의 잘못이지.");
        dialogueQueue.Enqueue("□□□\n정말이지... 넌 왜 이렇게 어른을 싫어하는 거야?");
        dialogueQueue.Enqueue("빌\n당연하잖아? 어른들은 자신의 책임을 회피하려 해. 그리고 그 책임을 우리들에게 떠넘기지.");
        dialogueQueue.Enqueue("□□□\n그들은 어른이 아니야.");
        dialogueQueue.Enqueue("빌\n뭐?");
        dialogueQueue.Enqueue("배아\n맞아, 어른은 책임을 지는 자야. 아이들의 책임을 대신 져주고 자신의 책임을 스스로 지는 것이 어른들이 하는 일이야.");
        dialogueQueue.Enqueue("□□□\n자신의 책임을 떠넘기는 녀석들은 겉으로는 어른인 것처럼 보여도 사실 내면은 어린아이에 불과해.");
        dialogueQueue.Enqueue("빌\n...그런 건 중요하지 않아.");
        dialogueQueue.Enqueue("뭉이\n이 구름... 정말 고집불통이네.");
        dialogueQueue.Enqueue("배앰\n.....");
        dialogueQueue.Enqueue("배앰\n문지기는... 자신의 생명을 바쳐 대문을 연다고?");

        StartDialogue();
    }

    public void OnStory()
    {
        // Start runs only once per component, so activating again after the conversation has ended
        // shows an empty queue, and the next ShowNextDialogue call closes it at once.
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

        // Dequeue comes only after the count check, since Dequeue on an empty Queue throws
        // InvalidOperationException.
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
