/*
 * Shows an eight-line dialogue, one line per ShowNextDialogue call. Awake hides the object, so
 * Start fills the queue and shows the first line only when OnStory activates it. An empty queue,
 * or SkipDialogue, blanks the text and hides the object again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class QqStory : MonoBehaviour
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
        dialogueQueue.Enqueue("□□□\n뭉아, 뒤돌아보지 마.");
        dialogueQueue.Enqueue("□□□\n망설이지 말고 앞으로 나아가렴.");
        dialogueQueue.Enqueue("□□□\n넌 강하니까, 저 끝까지 갈 수 있을 거야.");
        dialogueQueue.Enqueue("□□□\n그리고 우린 그 끝에서...");
        dialogueQueue.Enqueue("뭉이\n...");
        dialogueQueue.Enqueue("뭉이\n검은 구름! 이번엔 절대로 지지 않을 거야!");
        dialogueQueue.Enqueue("뭉이\n왜냐하면 나는!");
        dialogueQueue.Enqueue("뭉이\n이 세계를 구원할 용사니까!");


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

        string currentDialogue = dialogueQueue.Dequeue();
        dialogueText.text = currentDialogue;
    }

    /// <summary>
    /// Clearing the queue first means that if the object is shown again, Start will not refill it,
    /// so the next ShowNextDialogue call ends the dialogue at once.
    /// </summary>
    public void SkipDialogue()
    {
        dialogueQueue.Clear();
        EndDialogue();
    }

    void EndDialogue()
    {
        isDialogueActive = false;
        dialogueText.text = "";
        this.gameObject.SetActive(false);
    }
}
