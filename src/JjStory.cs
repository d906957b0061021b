using TMPro;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;  // 다음 스테이지로 넘어갈 때 사용

/// <summary>
/// Final Lime scene: stops the warning cycle and boss, shows 10 lines, shows the new boss, then
/// loads the next build scene.
/// </summary>
public class JjStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;  // 텍스트를 표시할 UI Text
    private bool isDialogueActive = false;  // 대화가 진행 중인지 추적

    // 대화문을 저장할 Queue
    private Queue<string> dialogueQueue = new Queue<string>();
    [SerializeField] private GameObject _warning;
    [SerializeField] private GameObject _boss;
    [SerializeField] private GameObject _newBoss;

    public void Awake()
    {
        gameObject.SetActive(false);
    }

    void Start()
    {
        // 대화문을 Queue에 추가
        dialogueQueue.Enqueue("라임\n.....");
        dialogueQueue.Enqueue("라임\n망할...");
        dialogueQueue.Enqueue("융합된 구름들(침식)\n#$*@^%$^#*$!!!!!");
        dialogueQueue.Enqueue("라임\n...");
        dialogueQueue.Enqueue("라임\n뭉아, 배앰아...");
        dialogueQueue.Enqueue("라임\n아직 전하지 못한 말이 있는데...");
        dialogueQueue.Enqueue("라임\n.....");
        dialogueQueue.Enqueue("라임\n그래, 한번 싸워 보자.");
        dialogueQueue.Enqueue("융합된 구름들(침식)\n#$*@^%$^#*$!!!!!");
        dialogueQueue.Enqueue("라임\n너는... 더 이상 못 지나가.");


        // 대화 시작
        StartDialogue();
    }

    /// <summary>
    /// Stops the attack cycle and boss before the dialogue starts.
    /// </summary>
    public void OnStory()
    {
        gameObject.SetActive(true);

        WarningCycleController wcc = _warning.GetComponent<WarningCycleController>();

        if (wcc != null)
        {
            // Target and warning are hidden here because OffStart only hides the controller's own
            // object.
            wcc.targetObject.SetActive(false);
            wcc.warningObject.SetActive(false);
            wcc.OffStart();
        }

        BossController boss = _boss.GetComponent<BossController>();
        if (boss != null)
        {
            boss.OffBoss();
        }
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

        // Checked before Dequeue: 4 left means line seven is about to show, so the new boss shows
        // with it.
        if (dialogueQueue.Count == 4)
        {
            _newBoss.SetActive(true);
        }

        // 큐에서 다음 대화 문장 가져와서 표시
        string nextDialogue = dialogueQueue.Dequeue();
        dialogueText.text = nextDialogue;
    }

    // 대화 건너뛰기
    public void SkipDialogue()
    {
        dialogueQueue.Clear();
        EndDialogue();
    }

    // 대화가 종료되었을 때 호출
    void EndDialogue()
    {
        isDialogueActive = false;
        dialogueText.text = "";  // 텍스트 초기화

        gameObject.SetActive(false);
        // 현재 씬 인덱스 가져오기
        int currentScene = SceneManager.GetActiveScene().buildIndex;

        // 다음 씬이 빌드 세팅에 포함되어 있는지 확인
        if (currentScene < SceneManager.sceneCountInBuildSettings - 1)
        {
            SceneManager.LoadScene(currentScene + 1); // 다음 씬 로드
        }
        else
        {
            Debug.Log("마지막 씬입니다.");
        }
    }
}
