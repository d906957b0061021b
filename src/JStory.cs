using TMPro;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Freezes time for 5 lines, then restores it, starts the warning cycle and hides the story mover.
/// </summary>
public class JStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;  // 텍스트를 표시할 UI Text
    private bool isDialogueActive = false;  // 대화가 진행 중인지 추적

    // 대화문을 저장할 Queue
    private Queue<string> dialogueQueue = new Queue<string>();

    [SerializeField] private GameObject _jStorymove;
    [SerializeField] private GameObject _warningCycleController;

    public void Awake()
    {
        gameObject.SetActive(false);
    }

    void Start()
    {
        // timeScale 0 stops scaled time and coroutine waits until EndDialogue sets it back to 1.
        Time.timeScale = 0f;
        // 대화문을 Queue에 추가
        dialogueQueue.Enqueue("배앰\n저 녀석들... 죽어서도 검은 구름에게 조종당하고 있는 거야...? 그건... 너무 잔인하잖아...");
        dialogueQueue.Enqueue("뭉이\n.....");
        dialogueQueue.Enqueue("라임\n내가 시간을 끌게.");
        dialogueQueue.Enqueue("뭉이\n.....알겠어, 이 여행이 끝나고 마을에서 다시 만나자.");
        dialogueQueue.Enqueue("배앰\n.....가자! 뭉아!");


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
        JStorymove jStorymove = _jStorymove.GetComponent<JStorymove>();

        if (jStorymove != null)
        {
            jStorymove.Run();
        }

        // Restored before OnStart so the warning cycle's WaitForSeconds timers run.
        Time.timeScale = 1f;

        WarningCycleController wcc = _warningCycleController.GetComponent<WarningCycleController>();

        if (wcc != null)
        {
            wcc.OnStart();
        }

        isDialogueActive = false;
        dialogueText.text = "";  // 텍스트 초기화

        gameObject.SetActive(false);
    }
}
