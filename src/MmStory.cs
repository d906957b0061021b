/*
 * Drives one scripted conversation of queued speaker-and-text lines shown in a TextMeshPro field.
 * The component starts hidden; once it is active, as OnStory makes it, Start loads all lines and
 * presents the first. Callers step through with ShowNextDialogue, one Dequeue per call. Either the
 * exhausted queue or SkipDialogue leads to EndDialogue, which empties the text and hides the
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class MmStory : MonoBehaviour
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
        dialogueQueue.Enqueue("뭉이\n뭐지...? 시간이 흐른 건가?");
        dialogueQueue.Enqueue("빌\n너희를 안 지도 꽤 지났군.");
        dialogueQueue.Enqueue("□□□\n그래! 구름 마을에 오길 잘했지?");
        dialogueQueue.Enqueue("배아\n얘들아! 나 왔어!");
        dialogueQueue.Enqueue("□□□\n뭐야~ 1분 2초나 늦었다고?");
        dialogueQueue.Enqueue("배아\n미안! 문지기 수업은 꽤 어렵더라고!");
        dialogueQueue.Enqueue("□□□\n그럼 오랜만에 셋이 모인 김에 산책이나 갈까?");
        dialogueQueue.Enqueue("배아\n그래! 어디로 갈까?");
        dialogueQueue.Enqueue("빌\n비의 재단.");
        dialogueQueue.Enqueue("□□□\n엣");
        dialogueQueue.Enqueue("배아\n엄");
        dialogueQueue.Enqueue("빌\n왜? 문제라도 있나?");
        dialogueQueue.Enqueue("□□□\n당연하지! 거긴 곧 무지개다리를 건널 구름들만 들어갈 수 있는 금지구역이잖아!");
        dialogueQueue.Enqueue("배아\n빌이의 일탈이라... 이거 정말 의외인데! 난 찬성!");
        dialogueQueue.Enqueue("□□□\n다들 정말이지... 빌아! 걸리면 책임은 네가 지는 거다?");
        dialogueQueue.Enqueue("빌\n당연하지, 난 나의 책임을 회피하지 않아.");
        dialogueQueue.Enqueue("□□□\n근데 갑자기 비의 재단은 왜 갈려고 하는 거야? 거긴 그냥 세계에서 모이는 비를 잠시 모아두는 곳이잖아?");
        dialogueQueue.Enqueue("빌\n구름들이 무지개다리를 건너 하늘 위로 가기 전 비구름이 되는 곳이기도 하지. 그리고...");
        dialogueQueue.Enqueue("배아\n그리고...?");
        dialogueQueue.Enqueue("빌\n왠지... 내가 지금 가야 할 것만 같은 기분이 들어... 이게 운명이라는 걸까?");
        dialogueQueue.Enqueue("배앰\n운명...");

        // StartDialogue displays the first line itself, so the first outside call to
        // ShowNextDialogue shows the second line.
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
        // Because the queue was emptied first, any later ShowNextDialogue call goes straight to
        // EndDialogue rather than resuming the conversation.
        EndDialogue();
    }

    void EndDialogue()
    {
        isDialogueActive = false;
        dialogueText.text = ""; // 대화창 초기화
        this.gameObject.SetActive(false); // 대화창 비활성화
    }
}
