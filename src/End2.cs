/*
 * Shows a six-line closing conversation, one line per ShowNextDialogue call. Awake hides the
 * object, so Start fills the queue and shows the first line only once OnStory activates it. An
 * empty queue hides it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class End2 : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // TMP 텍스트 컴포넌트
    private Queue<string> dialogueQueue = new Queue<string>(); // 대사 큐
    private bool isDialogueActive; // 대화 활성화 여부

    public void Awake()
    {
        this.gameObject.SetActive(false);
    }
    void Start()
    {
        // 대사 큐에 대사 추가
        dialogueQueue.Enqueue("□□□\n뭉아.");
        dialogueQueue.Enqueue("뭉이\n이 목소리는...!");
        dialogueQueue.Enqueue("□□□\n다녀오렴.");
        dialogueQueue.Enqueue("뭉이\n...");
        dialogueQueue.Enqueue("뭉이\n안녕히계세요.");
        dialogueQueue.Enqueue("뭉이\n어머니.");

        StartDialogue();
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

        int cnt = dialogueQueue.Count;


        string currentDialogue = dialogueQueue.Dequeue();
        dialogueText.text = currentDialogue;

    }
    public void OnStory()
    {
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Clears the queue and schedules this object for destruction at the end of the frame.
    /// EndDialogue then runs in the same call, blanking the text and hiding the panel.
    /// </summary>
    public void SkipDialogue()
    {
        Debug.Log("호시노 귀여워 호시노 귀여워 호시노 귀여워");
        dialogueQueue.Clear();
        Destroy(gameObject);
        EndDialogue();
    }

    void EndDialogue()
    {
        isDialogueActive = false;
        dialogueText.text = "";
        this.gameObject.SetActive(false);
    }
}
