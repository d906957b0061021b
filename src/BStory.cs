/*
 * Plays a 16-line dialogue that waits for OnStory, because Awake hides the object and Start, which
 * queues the lines and shows line one, runs on the first activation. While advancing, it uses the
 * number of lines still queued to call StopGame on the referenced Stop component before the 7th
 * line and DonStopGame before the 15th. Skipping clears the queue, calls DonStopGame when that
 * window is open, and hides the object.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class BStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // 텍스트 UI

    private bool isDialogueActive = false; // 대화 상태
    private Queue<string> dialogueQueue = new Queue<string>(); // 문장 큐
    /// <summary>
    /// GetComponent&lt;Stop&gt;() on this reference returns a Stop on the same GameObject, and the
    /// calls below are skipped when none is found.
    /// </summary>
    [SerializeField] private Stop _stop;

    public void Awake()
    {
        gameObject.SetActive(false);
    }
    void Start()
    {
        // 대화 데이터 삽입 (큐에 문장 추가)
        dialogueQueue.Enqueue("마을 주민1\n뭐야...라임의 말이 사실이었잖아?");
        dialogueQueue.Enqueue("마을 주민2\n우린 이제 살았어...! 생존자 구름이 있었다고!");
        dialogueQueue.Enqueue("마을 주민3\n젠장! 망할 구름들은 대체 뭐하다 이제야 나타난 거야!");
        dialogueQueue.Enqueue("마을 주민4\n신이시여...");
        dialogueQueue.Enqueue("마을 주민5\n결국 저 녀석도 무지개다리를 건너려 하는 건가...");
        dialogueQueue.Enqueue("뭉이\n으음... 마을 주민들도 뭔가 많이 아는 건 없는 것 같네");
        dialogueQueue.Enqueue("□□□\n뭉이야, 왜 그러니?");
        dialogueQueue.Enqueue("뭉이\n있잖아요... 무지개는 왜 잠깐 생겼다 사라지는 걸까요?");
        dialogueQueue.Enqueue("□□□\n후훗, 무지개가 사리지는 게 싫니?");
        dialogueQueue.Enqueue("뭉이\n당연하죠! 저는 예쁜 무지개를 오래 볼 수 있으면 좋겠어요!");
        dialogueQueue.Enqueue("□□□\n그거 아니? 구름 마을에는 사라지지 않는 무지개가 있단다.");
        dialogueQueue.Enqueue("뭉이\n진짜요!?");
        dialogueQueue.Enqueue("□□□\n심지어 그 무지개는 밟을 수 있어, 그래서 구름들은 그 무지개를 '무지개다리' 라고 부른단다.");
        dialogueQueue.Enqueue("뭉이\n우와! 저도 무지개다리에 가보고 싶어요!");
        dialogueQueue.Enqueue("뭉이\n.....");
        dialogueQueue.Enqueue("뭉이\n...하늘 위에 있는 구름 마을로 가게 해주는 다리가 무지개다리였지.");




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
        // Count is checked before Dequeue, so 10 means six of the 16 lines have been shown and the
        // 7th is about to appear; adding or removing lines shifts which line this fires on.
        if (dialogueQueue.Count == 10)
        {
            Stop Stop = _stop.GetComponent<Stop>();
            if (Stop != null)
            {
                Stop.StopGame();
                Debug.Log("호시노는 겁나 귀엽다.");
            }
        }
        // Count 2 before dequeuing means the 15th line is next, with one line left after it.
        if (dialogueQueue.Count == 2)
        {
            Stop Stop = _stop.GetComponent<Stop>();
            if (Stop != null)
            {
                Stop.DonStopGame();
                Debug.Log("일시정지");
            }
        }
        string nextSentence = dialogueQueue.Dequeue();
        dialogueText.text = nextSentence;
    }

    public void SkipDialogue()
    {
        // Skipping while paused (7th to 14th line shown, 9 to 2 left) resumes play here, since the
        // DonStopGame call with the 15th line is never reached.
        if (dialogueQueue.Count < 10 && dialogueQueue.Count >= 2)
        {
            Stop Stop = _stop.GetComponent<Stop>();
            if (Stop != null)
            {
                Stop.DonStopGame();
            }
        }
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
