/*
 * Plays a fixed dialogue scene one line at a time. The object hides itself in Awake, and OnStory
 * activates it. Start then fills the queue and shows the first line. Each ShowNextDialogue call
 * moves the next entry into the text field. Once the queue is empty, or SkipDialogue clears it,
 * EndDialogue blanks the text and hides the object again. Each entry holds a speaker name, a
 * newline, then the spoken text.
 */
using TMPro;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class IStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;  // 텍스트를 표시할 UI Text
    private bool isDialogueActive = false;  // 대화가 진행 중인지 추적

    // 대화문을 저장할 Queue
    private Queue<string> dialogueQueue = new Queue<string>();

    public void Awake()
    {
        // Stays hidden until OnStory activates it, so Start and the first line wait for that
        // activation.
        gameObject.SetActive(false);
    }

    void Start()
    {
        // 대화문을 Queue에 추가
        dialogueQueue.Enqueue("뭉이\n휴... 겨우 도망쳤-");
        dialogueQueue.Enqueue("배앰\n스타아압!!!");
        dialogueQueue.Enqueue("뭉이\n에?");
        dialogueQueue.Enqueue("배앰\n그거 플래그라고!!!");
        dialogueQueue.Enqueue("뭉이\n헉!! 내가 그런 실수를!!");
        // This line has no speaker name: it starts with the newline, which leaves the name line
        // blank.
        dialogueQueue.Enqueue("\n.....");
        dialogueQueue.Enqueue("라임\n내 생각엔 그런 플래그는 너무 오래된 것 같아.");
        dialogueQueue.Enqueue("배앰\n아하하... 그런가?");
        dialogueQueue.Enqueue("배앰\n에잇! 그 녀석들이 쫓아오든 무슨 상관이야! 우리 앞을 가로막는 건 그냥 다 날려버리자고!");
        dialogueQueue.Enqueue("뭉이\n그래! 우리는 그 검은 구름의 분신도 쓰러트렸잖아! 수하들 정도는 가뿐히 이길 수... 조금 힘들어도 이길 수 있을 거야!");
        dialogueQueue.Enqueue("라임\n그렇지만...");
        dialogueQueue.Enqueue("배앰\n걱정하지 마 라임아! 우리 셋이 힘을 합치면 최강이니까!");
        dialogueQueue.Enqueue("뭉이\n맞아! 우리는 셋이서 하나라고!");
        dialogueQueue.Enqueue("라임\n크흡, 그거 너무 사망 플래그에 범부 플래그 같은데.");
        dialogueQueue.Enqueue("뭉이\n헉!! 내가 또 같은 실수를!!");
        dialogueQueue.Enqueue("배앰\n걱정 마, 우리는 절대 안 져! 지금 우리 조합을 봐!");
        dialogueQueue.Enqueue("라임\n조합?");
        dialogueQueue.Enqueue("배앰\n탱커에 딜러, 주인공까지 완벽하잖아! 이 조합으로는 지고 싶어도 질 수가 없어!");
        dialogueQueue.Enqueue("뭉이\n우리, 사실 꽤 강할지도?");
        dialogueQueue.Enqueue("라임\n으음.. 얘들아, 농담은 그쯤하고 저길 봐봐.");
        dialogueQueue.Enqueue("배앰\n저기?");
        dialogueQueue.Enqueue("뭉이\n음... 폐가인가?");
        dialogueQueue.Enqueue("라임\n어쩌면 저기서 검은 구름에 대한 정보를 찾을 수 있을지도 몰라.");
        dialogueQueue.Enqueue("뭉이\n좋아! 그럼 저기로 가보자!");
        dialogueQueue.Enqueue("배앰\n근데 우리... 뭔가 까먹은 것 같지 않아?");
        dialogueQueue.Enqueue("뭉이\n어라? 그러게... 뭔가 까먹은 것 같은데...");
        dialogueQueue.Enqueue("라임\n아. 도서관 열쇠.");
        dialogueQueue.Enqueue("뭉이/배앰\n아 맞다!!!");
        // 대화 시작
        StartDialogue();
    }

    public void OnStory()
    {
        // Activating the object lets Start run on its first enable, which queues the lines and
        // shows one. Start does not run again on later activations.
        gameObject.SetActive(true);
    }

    // 대화 시작
    void StartDialogue()
    {
        isDialogueActive = true;
        ShowNextDialogue();  // 첫 번째 대화 표시
    }

    // 다음 대화를 표시하는 함수 (버튼 클릭 시 호출)
    public void ShowNextDialogue()
    {
        // 대화가 끝났는지 확인
        if (dialogueQueue.Count == 0)
        {
            // This is reached on the call after the last line, so the last line stays on screen
            // until one more click.
            EndDialogue();
            return;
        }

        // 큐에서 다음 대화 문장 가져와서 표시
        string nextDialogue = dialogueQueue.Dequeue();
        dialogueText.text = nextDialogue;
    }

    // 대화 건너뛰기
    public void SkipDialogue()
    {
        // Emptying the queue first means any later ShowNextDialogue call ends the dialogue at
        // once.
        dialogueQueue.Clear();
        EndDialogue();
    }

    // 대화가 종료되었을 때 호출
    void EndDialogue()
    {
        isDialogueActive = false;
        dialogueText.text = "";  // 텍스트 초기화

        gameObject.SetActive(false);
    }
}
