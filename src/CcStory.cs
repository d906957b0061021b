/*
 * Runs a 10-line exchange that stays hidden until OnStory. Awake deactivates the object, and Start
 * fills the queue and shows the first line on the first activation. Each ShowNextDialogue call
 * then advances one line until an empty queue clears the text and hides the object.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class CcStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // 텍스트 UI

    private bool isDialogueActive = false; // 대화 상태
    private Queue<string> dialogueQueue = new Queue<string>(); // 문장 큐

    public void Awake()
    {
        gameObject.SetActive(false);
    }
    void Start()
    {
        // 대화 데이터 삽입 (큐에 문장 추가)
        dialogueQueue.Enqueue("뭉이\n라임아! 날 따라온 이유가 뭐야?");
        dialogueQueue.Enqueue("라임\n어..? 아, 그... 도서관 열쇠를 찾는다고 해서.");
        dialogueQueue.Enqueue("뭉이\n너도 도서관에 들어갈려고 하는 거야?");
        dialogueQueue.Enqueue("라임\n아니, 내가 열쇠를 찾는 이유는... 어른들에게 인정받기 위해서야.");
        dialogueQueue.Enqueue("라임\n난 사실 촌장님의 손자거든... 그런데 촌장님이 날 다음 촌장으로 새우겠다고 해서...");
        dialogueQueue.Enqueue("라임\n아무래도 어린 날 신뢰하지 못하는 것 같아.");
        dialogueQueue.Enqueue("뭉이\n정말? 내가 보기엔 라임이 네가 우리 중에 가장 성숙해 보이는데?");
        dialogueQueue.Enqueue("라임\n...어릴 적부터 덩치가 좀 커서...");
        dialogueQueue.Enqueue("뭉이\n아... 미안해");
        dialogueQueue.Enqueue("라임\n아냐, 늘 듣는 말인걸. 계속 가자.");




        StartDialogue(); // 대화 시작
    }

    public void OnStory()
    {
        gameObject.SetActive(true);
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

        string nextSentence = dialogueQueue.Dequeue();
        dialogueText.text = nextSentence;
    }

    /// <summary>
    /// Because the queue is cleared first, any later ShowNextDialogue call also goes to EndDialogue
    /// instead of showing a leftover line.
    /// </summary>
    public void SkipDialogue()
    {
        dialogueQueue.Clear(); // 큐 비우기
        EndDialogue();
    }

    void EndDialogue()
    {
        isDialogueActive = false;
        dialogueText.text = "";
        gameObject.SetActive(false);
    }
}
