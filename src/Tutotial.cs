/*
 * Runs a 10-line dialogue from scene start, since there is no Awake deactivation, and then loads
 * the next scene in build order. Just before the last line is shown, it calls StopGame on a Stop
 * component found on the serialized object. Ending normally or through SkipDialogue clears the
 * text and loads the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tutotial : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // 텍스트 UI

    private bool isDialogueActive = false; // 대화 상태
    private Queue<string> dialogueQueue = new Queue<string>(); // 문장 큐

    /// <summary>
    /// Held as a GameObject, so the Stop component is looked up on it when needed; if none is
    /// attached, the StopGame call is skipped.
    /// </summary>
    [SerializeField] private GameObject _stop;

    void Start()
    {
        dialogueQueue.Enqueue("뭉이\n"+"검은 구름은 진짜 나빠요!");
        dialogueQueue.Enqueue("□□□\n" + "그래? 그럼 뭉이는 검은 구름을 혼내줄 거야?");
        dialogueQueue.Enqueue("뭉이\n" + "당연하죠! 전 꼭 검은 구름을 무찌르고 다시 이 세계에 비가 내리게 할 거예요!");
        dialogueQueue.Enqueue("□□□\n" + "음... 궁금한 점이 하나 있는데, 뭉이는 왜 검은 구름을 무찌르고 싶은 거야?");
        dialogueQueue.Enqueue("뭉이\n" + "제가 검은 구름을 쓰러뜨리면 같이 구름 마을로 돌아갈 수 있으니까요! 그리고...");
        dialogueQueue.Enqueue("□□□\n" + "그리고?");
        dialogueQueue.Enqueue("뭉이\n" + "저는 세계를 구하는 멋진 용사가 될 거니까요!");
        dialogueQueue.Enqueue("□□□\n" + "훗... 그래, 넌 꼭 해낼 수 있을 거란다...");
        dialogueQueue.Enqueue("□□□\n" + "그럼 나도 무지개를 다시 한번 볼 수 있으려나?");
        dialogueQueue.Enqueue("뭉이\n" + "당연하죠...");
        


        StartDialogue(); // 대화 시작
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
        // Count is read before Dequeue, so 1 means the 10th and final line is about to be shown;
        // the next call ends the dialogue and changes scene.
        if (dialogueQueue.Count == 1)
        {
            Stop Stop = _stop.GetComponent<Stop>();
            if (Stop != null)
            {
                Stop.StopGame();
            }
        }
        string nextSentence = dialogueQueue.Dequeue();
        dialogueText.text = nextSentence;
    }

    public void SkipDialogue()
    {
        Debug.Log("호시노는 귀엽다.");
        dialogueQueue.Clear(); // 큐 비우기
        Destroy(this.gameObject);
        EndDialogue();
    }

    void EndDialogue()
    {
        isDialogueActive = false;
        dialogueText.text = "";
        LoadNextScene();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The next index is the active scene's build index plus one; past the last entry, only a log
    /// is written.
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
}
