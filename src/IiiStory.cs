using TMPro;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// One scripted scene whose dialogue count also fires cutscene objects and the boss swap, then
/// shows the end object.
/// </summary>
public class IiiStory : MonoBehaviour
{
    // 필요한 oj
    [SerializeField] private GameObject _iiiStoryE;
    [SerializeField] private GameObject _iiiStoryE2;
    [SerializeField] private GameObject _iiiStoryMop;
    [SerializeField] private GameObject _iiiStoryBoss;
    [SerializeField] private GameObject _iiiStoryE3;
    [SerializeField] private GameObject _iiiStoryEnd;

    public TextMeshProUGUI dialogueText;  // 텍스트를 표시할 UI Text
    private bool isDialogueActive = false;  // 대화가 진행 중인지 추적

    // 대화문을 저장할 Queue
    private Queue<string> dialogueQueue = new Queue<string>();

    // 진행 중인 연출 (대화가 끝날 때 마무리)
    private IEnumerator storyESequence;
    private IEnumerator storyE3Sequence;

    public void Awake()
    {
        // Starts hidden, so Start and the queue fill run only when OnStory first activates the
        // object.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Queue holds 16 lines, and the count checks in ShowNextDialogue depend on that number and
    /// order.
    /// </summary>
    void Start()
    {
        // 대화문을 Queue에 추가
        dialogueQueue.Enqueue("배앰\n저 녀석들은!");
        dialogueQueue.Enqueue("뭉이\n좋아! 이제 우리의 힘을 보여줄 때야!");
        dialogueQueue.Enqueue("검은 구름의 수하1\n.-- .   .- .-. .   -.-. .-.. --- ..- -.. ...");
        dialogueQueue.Enqueue("검은 구름의 수하2\n.. - ' ...   .--. .- .. -. ..-. ..- .-..");
        dialogueQueue.Enqueue("검은 구름의 수하3\n-.- .. .-.. .-..   -- .");
        dialogueQueue.Enqueue("뭉이\n잠깐만... 방금 너희 무슨 말을...");
        dialogueQueue.Enqueue("배앰\n뭉아? 왜 그래?");
        dialogueQueue.Enqueue("라임\n피해!");
        dialogueQueue.Enqueue("검은 구름의 수하1/2/3\n- .... .   ... .- -.-. .-. .. ..-. .. -.-. .   --- ..-.   - .... .-. . .   .-.. .. ...- . ...   - .... .   .-- --- .-. .-.. -..");
        dialogueQueue.Enqueue("배앰\n챗, 저 녀석들 아까부터 무슨 말을 하는 거야!");
        dialogueQueue.Enqueue("뭉이\n우리는 구름이다...");
        dialogueQueue.Enqueue("배앰\n...뭐라고?");
        dialogueQueue.Enqueue("뭉이\n너무 고통스러워...");
        dialogueQueue.Enqueue("뭉이\n날 죽여줘...");
        dialogueQueue.Enqueue("융합된 구름들(침식)\n#$*@^%$^#*$!!!!!");
        dialogueQueue.Enqueue("뭉이\n세 생명의 희생이... 새상을 구한다");

        // 대화 시작
        StartDialogue();
    }

    public void OnStory()
    {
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
            EndDialogue();
            return;
        }

        // 큐에서 다음 대화 문장 가져와서 표시
        if (dialogueQueue.Count == 8)
        {
            // E 오브젝트 애니메이션 시작하고 1초 대기 → E2 모두 활성화
            storyESequence = PlayStoryESequence();
            StartCoroutine(storyESequence);
        }
        // Two left means the fifteenth line is about to show; reordering or adding lines moves
        // both triggers.
        if (dialogueQueue.Count == 2)
        {
            storyE3Sequence = PlayStoryE3Sequence();
            StartCoroutine(storyE3Sequence);
        }
        string nextDialogue = dialogueQueue.Dequeue();
        dialogueText.text = nextDialogue;
    }
    private IEnumerator PlayStoryE3Sequence()
    {
        // Each lookup is null-checked so a missing component skips only that step of the sequence.
        IiiStoryE2 e2End = _iiiStoryE2.GetComponent<IiiStoryE2>();
        IiiStoryMop iiiStoryMopEnd = _iiiStoryMop.GetComponent<IiiStoryMop>();
        IiiStoryBoss iiiStoryBossEnd = _iiiStoryBoss.GetComponent<IiiStoryBoss>();
        IiiStoryE3 e3End = _iiiStoryE3.GetComponent<IiiStoryE3>();

        if (e3End != null)
            e3End.OnE3();
        // E2 turns off as E3 appears, 0.5 s before the crowd vanishes and the new boss shows.
        if (e2End != null)
            e2End.OffE2();//E2 먼저 비활성화

        yield return new WaitForSeconds(0.5f);

        if (iiiStoryMopEnd != null)
            iiiStoryMopEnd.Die();

        if (iiiStoryBossEnd != null)
            iiiStoryBossEnd.NewBoss();


        // E3 stays up 1.1 s in total before it hides.
        yield return new WaitForSeconds(0.6f);

        if (e3End != null)
            e3End.OffE3();
    }

    private IEnumerator PlayStoryESequence()
    {
        IiiStoryE story1 = _iiiStoryE.GetComponent<IiiStoryE>();
        IiiStoryE2 story2 = _iiiStoryE2.GetComponent<IiiStoryE2>();

        if (story1 != null)
        {
            story1.OnE(); // Animator 켜짐
            // WaitForSeconds uses scaled time, so this pauses if timeScale is 0.
            yield return new WaitForSeconds(1f); // 애니메이션 실행 대기
            story1.OffE();
            if (story2 != null)
            {
                story2.OnE2();
            }
        }
    }

    // 대화가 종료되었을 때 호출
    void EndDialogue()
    {
        // Deactivating below stops the coroutines, so a sequence still waiting runs its remaining
        // steps now, without the waits.
        while (storyESequence != null && storyESequence.MoveNext()) { }
        while (storyE3Sequence != null && storyE3Sequence.MoveNext()) { }

        IiiStoryEnd lastStory = _iiiStoryEnd.GetComponent<IiiStoryEnd>();
        if (lastStory != null)
        {
            lastStory.OnEnd();
        }
        isDialogueActive = false;
        dialogueText.text = "";  // 텍스트 초기화

        gameObject.SetActive(false);
    }
}
