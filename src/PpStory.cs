/*
 * Plays an eight-line confrontation dialogue and then loads the next scene in build order. Awake
 * hides the object and sets the starting visibility of six targets; Start fills the queue when
 * OnStory activates it. ShowNextDialogue checks the remaining count before dequeuing to launch two
 * timed coroutines that swap targets. The call after the last line moves to the next build scene,
 * or only logs when this scene is last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class PpStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // TMP 텍스트 컴포넌트
    private Queue<string> dialogueQueue = new Queue<string>(); // 대사 큐
    private bool isDialogueActive; // 대화 활성화 여부
    [SerializeField] GameObject target1;
    [SerializeField] GameObject target2;
    [SerializeField] GameObject target3;
    [SerializeField] GameObject target4;
    [SerializeField] GameObject target5;
    [SerializeField] GameObject target6;

    public void Awake()
    {
        this.gameObject.SetActive(false);
        target1.SetActive(true);
        target2.SetActive(false);
        target3.SetActive(false);
        target4.SetActive(false);
        target5.SetActive(false);
        target6.SetActive(false);
    }

    void Start()
    {
        // 대사 큐에 대사 추가
        dialogueQueue.Enqueue("뭉이\n검은 구름! 나와라!");
        dialogueQueue.Enqueue("뭉이\n내가! 네가 시작한 모든 이야기를 끝내기 위해 이곳에 왔다!");
        dialogueQueue.Enqueue("뭉이\n결판을 짓자!");
        dialogueQueue.Enqueue("검은 구름\n멸망을... 반드시 막아라...");
        dialogueQueue.Enqueue("검은 구름\n날 죽여라... 날 막아라...");
        dialogueQueue.Enqueue("검은 구름\n널 희생해라... 세상을 구해라...");
        dialogueQueue.Enqueue("검은 구름\n이야기를...");
        dialogueQueue.Enqueue("검은 구름\n끝낼 시간이다!!");

        StartDialogue();
    }

    public void OnStory()
    {
        this.gameObject.SetActive(true);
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

        // With eight lines queued, count 6 is the third line and count 1 the eighth, so each
        // sequence starts as its line appears.
        if (dialogueQueue.Count == 6)
        {
            StartCoroutine(SceneSequence6());
        }
        if (dialogueQueue.Count == 1)
        {
            StartCoroutine(SceneSequence1());
        }

        string currentDialogue = dialogueQueue.Dequeue();
        dialogueText.text = currentDialogue;
    }

    public void SkipDialogue()
    {
        Debug.Log("스킵 불가");
    }

    void EndDialogue()
    {
        // 다음 씬으로 전환
        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;

        // Valid indices run up to sceneCountInBuildSettings - 1. For example, with 5 scenes, index
        // 4 loads nothing and only logs.
        if (currentSceneIndex < SceneManager.sceneCountInBuildSettings - 1)
        {
            SceneManager.LoadScene(currentSceneIndex + 1);
        }
        else
        {
            Debug.Log("마지막 씬입니다.");
        }

        // 대사를 비활성화하고 DialogueManager 비활성화

        isDialogueActive = false;
        dialogueText.text = "";
        this.gameObject.SetActive(false);

    }
    
    /// <summary>
    /// WaitForSeconds uses scaled time, so a timeScale of 0 holds these sequences, and they stop if
    /// this object is deactivated before their waits end.
    /// </summary>
    private IEnumerator SceneSequence6()
    {
        target1.SetActive(false);
        target2.SetActive(true);
        yield return new WaitForSeconds(0.65f);
        target3.SetActive(true);
        yield return new WaitForSeconds(0.10f);
        target2.SetActive(false);
    }
    private IEnumerator SceneSequence1()
    {
        target4.SetActive(true);
        yield return new WaitForSeconds(0.50f);
        target4.SetActive(false);
        target5.SetActive(true);
        target6.SetActive(true);
    }
}
