/*
 * Plays a 10-line opening narration and then moves to the next scene in build order. OnStory
 * activates the hidden object and calls StopGame on the Stop component. Start, held back by Awake
 * until that activation, queues the lines and shows the first. Each ShowNextDialogue call shows
 * one more line, and the call after the last, or SkipDialogue, clears the text and loads the next
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // 텍스트 UI

    private bool isDialogueActive = false; // 대화 상태
    private Queue<string> dialogueQueue = new Queue<string>(); // 문장 큐
    [SerializeField] private Stop _stop;

    public void Awake()
    {
        gameObject.SetActive(false);
    }

    void Start()
    {
        // 대화 데이터 삽입 (큐에 문장 추가)
        dialogueQueue.Enqueue("□□□\n옛날 옛적에, 구름들이 모여 살고 있는 '구름 마을' 이 있었답니다.");
        dialogueQueue.Enqueue("□□□\n구름 마을에서 구름들은 이 세계에 비를 내렸답니다.");
        dialogueQueue.Enqueue("□□□\n그러던 어느 날, 욕심 많은 '검은 구름' 이 나타났어요.");
        dialogueQueue.Enqueue("□□□\n욕심 많은 검은 구름은 구름들을 죽이고 이 세계에 내려야 할 비를 모두 차지했어요.");
        dialogueQueue.Enqueue("□□□\n그렇게 이 세계에는 더 이상 비가 오지 않게 되었고, 물은 말라가기 시작했답니다.");
        dialogueQueue.Enqueue("□□□\n하지만 아직 희망은 사라지지 않았어요, 바로 검은 구름에게서 살아남은 몇몇 구름들이 지상에서 반격을 준비하고 있답니다.");
        dialogueQueue.Enqueue("□□□\n그래도 시간이 얼마 남지 않았어요, 왜냐하면 검은 구름의 부하들이 지상에 숨어있는 구름들을 찾아내 죽이고 있거든요.");
        dialogueQueue.Enqueue("□□□\n게다가 검은 구름은 지금까지 모아온 비로 이 세계를 물에 잠기게 하는 계획을 준비하고 있답니다.");
        dialogueQueue.Enqueue("□□□\n검은 구름을 무찌르고 이 세계를 구하려면...");
        dialogueQueue.Enqueue("??\n검은 구름은 진짜 나빠요!");


        StartDialogue(); // 대화 시작
    }
    /// <summary>
    /// StopGame runs here, before Start, because Unity calls Start only after this activation and
    /// ahead of the object's first Update.
    /// </summary>
    public void OnStory()
    {
        gameObject.SetActive(true);
        Stop Stop = _stop.GetComponent<Stop>();
        if (Stop != null)
        {
            Stop.StopGame();
            Debug.Log("호시노는 진짜 귀엽다.");
        }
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
        Destroy(this.gameObject);
        EndDialogue();
    }

    /// <summary>
    /// Example: from build index 2 with 4 scenes in Build Settings, index 3 loads; from index 3,
    /// index 4 is out of range, so only a log is written.
    /// </summary>
    void LoadNextScene()
    {
        int nextSceneIndex = SceneManager.GetActiveScene().buildIndex + 1;

        // Build Settings에 다음 단계 씬이 있는지 확인 (인덱스가 범위 내에 있는지 확인)
        if (nextSceneIndex < SceneManager.sceneCountInBuildSettings)
        {
            SceneManager.LoadScene(nextSceneIndex); // 다음 씬 로드
        }
        else
        {
            Debug.Log("마지막 씬입니다.");
        }
    }

    void EndDialogue()
    {
        isDialogueActive = false;
        dialogueText.text = "";
        // SceneManager.LoadScene completes on a later frame, so the deactivation below still runs
        // first.
        LoadNextScene();
        gameObject.SetActive(false);
    }



    
}
