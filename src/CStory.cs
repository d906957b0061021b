/*
 * Shows a 22-line conversation once OnStory activates the object. Awake hides it, so Start waits
 * for that first activation before it queues the lines and displays the first. Every
 * ShowNextDialogue call then replaces the text with the next queued line, and when none are left
 * it clears the text and hides the object. SkipDialogue empties the queue and ends straight away.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class CStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // 텍스트 UI

    private bool isDialogueActive = false; // 대화 상태
    private Queue<string> dialogueQueue = new Queue<string>(); // 문장 큐

    public void Awake()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Start fires only on the first activation in the component's lifetime, so a second OnStory
    /// after the end shows an empty text box rather than replaying the lines.
    /// </summary>
    void Start()
    {
        // 대화 데이터 삽입 (큐에 문장 추가)
        dialogueQueue.Enqueue("뭉이\n어... 그.. 안녕? 너희가 촌장님이 보낸 주민이야?");
        dialogueQueue.Enqueue("주민1, 2\n응.");
        dialogueQueue.Enqueue("뭉이\n우리 자기소개를 해 볼까?");
        dialogueQueue.Enqueue("주민1, 2\n어.. 자기소개? 그래!");
        dialogueQueue.Enqueue("뭉이\n먼저 난 뭉이야! 난 도서관 열쇠를 찾으러 가고 있고 나중에는 검은 구름을 무찌르고 용사가 될 거야!");
        dialogueQueue.Enqueue("주민2\n우와! 검은 구름을 무찌르겠다고?");
        dialogueQueue.Enqueue("뭉이\n물론이지! 난 용사니까!");
        dialogueQueue.Enqueue("주민2\n너 진짜 멋있다! 혹시 나도 용사 파티에 낄 수 있을까?");
        dialogueQueue.Enqueue("뭉이\n당연하지! 동료는 많을수록 좋아!");
        dialogueQueue.Enqueue("배앰\n그럼 이제 내 소개를 할게! 난 배앰이야! 난 동생의 병을 치료하러 너희와 같이 여행을 떠나게 됐어!");
        dialogueQueue.Enqueue("뭉이\n동생이 많이 아파?");
        dialogueQueue.Enqueue("배앰\n응... 병에 걸렸는데 그 병의 치료법이 아직 발견되지 않았거든... 근데 구름 마을에 그 병의 치료법이 있다고 해서 구름 마을을 찾아다니고 있어!");
        dialogueQueue.Enqueue("뭉이\n잘됐다! 나도 마침 검은 구름을 물리치러 구름 마을에 가야 하거든!");
        dialogueQueue.Enqueue("배앰\n고마워! 나도 전력으로 널 도와줄게!");
        dialogueQueue.Enqueue("뭉이\n그럼 다음은 조용한 슬라임 친구! 너도 자기소개해볼래?");
        dialogueQueue.Enqueue("라임\n어... 안녕? 나는 라임이라고 해");
        dialogueQueue.Enqueue("뭉이/라임/배앰\n.....");
        dialogueQueue.Enqueue("뭉이\n어... 끝이야?");
        dialogueQueue.Enqueue("라임\n응...");
        dialogueQueue.Enqueue("뭉이\n음... 아무 이야기나 괜찮으니까, 가면서 tmi라도 말하자!");
        dialogueQueue.Enqueue("라임\n응.");
        dialogueQueue.Enqueue("배앰\n응!");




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
