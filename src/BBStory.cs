/*
 * Holds a 28-line dialogue that stays hidden until OnStory is called. Awake deactivates the
 * object, so Unity defers Start until the first activation; Start then fills the queue and shows
 * the first line. Each ShowNextDialogue call displays the next line, and the call after the last
 * one clears the text and hides the object again. SkipDialogue ends the dialogue at once.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class BBStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // 텍스트 UI

    private bool isDialogueActive = false; // 대화 상태
    private Queue<string> dialogueQueue = new Queue<string>(); // 문장 큐

    /// <summary>
    /// Deactivating here keeps Start, and with it the first line, from running before OnStory turns
    /// the object on.
    /// </summary>
    public void Awake()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Start runs only once per component, so activating the object through OnStory after the
    /// dialogue has ended does not refill the queue; the next ShowNextDialogue call would just end
    /// it again.
    /// </summary>
    void Start()
    {
        // 대화 데이터 삽입 (큐에 문장 추가)
        dialogueQueue.Enqueue("뭉이\n어라? 이 건물이 뭐였더라...");
        dialogueQueue.Enqueue("뭉이\n그래 도서관!");
        dialogueQueue.Enqueue("뭉이\n엄마가 책 모양이 그려져 있는 건물은 도서관이랬어, 어쩌면 여기서 검은 구름에 대한 정보를 알 수 있을지도 몰라!");
        dialogueQueue.Enqueue("\n1 minute later");
        dialogueQueue.Enqueue("뭉이\n.....");
        dialogueQueue.Enqueue("뭉이\n오늘은 도서관 문 여는 날이 아닌가?");
        dialogueQueue.Enqueue("???\n예야, 도서관에 들어가고 싶니?");
        dialogueQueue.Enqueue("뭉이\n네! 어... 근데 누구세요?");
        dialogueQueue.Enqueue("촌장 슬라임\n나는 이 마을의 촌장이란다. 나도 널 도서관에 들어가게 해 주고 싶지만 안타깝게도 지금은 도서관 문을 열어줄 수 없구나.");
        dialogueQueue.Enqueue("뭉이\n저는 검은 구름을 물리치러 가고 있어요! 검은 구름에 대한 정보가 부족해서 이대로는 검은 구름을 쓰러트리기는커녕 검은 구름을 보지도 못할 거예요!");
        dialogueQueue.Enqueue("촌장 슬라임\n검은 구름을 물리친다고?");
        dialogueQueue.Enqueue("뭉이\n당연하죠! 저는 용사니까요!");
        dialogueQueue.Enqueue("촌장 슬라임\n...미안하구나. 도서관 문은 나도 열 수 없단다.");
        dialogueQueue.Enqueue("뭉이\n네!?");
        dialogueQueue.Enqueue("촌장 슬라임\n사실 이 도서관은 한 마법사가 만들었단다. 그래서 일반적인 방법으로는 들어갈 수 없고 특수한 열쇠를 사용해서 도서관 문을 열어야 한단다.");
        dialogueQueue.Enqueue("촌장 슬라임\n그런데 얼마 전, 검은 구름의 수하가 그 열쇠를 훔쳐 갔단다.");
        dialogueQueue.Enqueue("뭉이\n검은 구름의 수하요?!");
        dialogueQueue.Enqueue("촌장 슬라임\n그래, 주민들이 어떻게든 막아보려고 했지만 역부족이었어, 그 녀석들은 미리 계획을 짜둔 듯 매우 정교하게 움직였단다.");
        dialogueQueue.Enqueue("뭉이\n...그럼 제가 가서 그 녀석들에게서 열쇠를 되찾아올게요!");
        dialogueQueue.Enqueue("촌장 슬라임\n.....");
        dialogueQueue.Enqueue("촌장 슬라임\n그래, 너가 열쇠를 되찾아온다면 도서관에 들어갈 수 있게 해 주마.");
        dialogueQueue.Enqueue("뭉이\n약속한 거예요!");
        dialogueQueue.Enqueue("촌장 슬라임\n그래, 물론이지");
        dialogueQueue.Enqueue("촌장 슬라임\n잠깐, 그 녀석들은 위험하단다. 우리 마을의 주민들을 몇 명 데리고 가렴.");
        dialogueQueue.Enqueue("뭉이\n네! 감사합니다!");
        dialogueQueue.Enqueue("촌장 슬라임\n.....");
        dialogueQueue.Enqueue("촌장 슬라임\n나도 젊었을 때는 저렇게 기운이 넘쳤었는데...");
        dialogueQueue.Enqueue("촌장 슬라임\n지금은 살아생전 조그만 용사님을 도울 수 있다는 것만으로도 감사해야겠군...");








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

    /// <summary>
    /// With 28 lines, the first comes from Start and calls 1 to 27 show the rest; call 28 sees
    /// Count 0 and ends the dialogue.
    /// </summary>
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
    /// Only hides the object without destroying it, so OnStory can show it again, with an empty
    /// queue.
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
