/*
 * Holds a two-line farewell that stays inactive until OnStory. Start then queues both lines and
 * shows the first, the next ShowNextDialogue call shows the second, and the call after that clears
 * the text and hides the object.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Story : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // 텍스트 UI

    private bool isDialogueActive = false; // 대화 상태
    private Queue<string> dialogueQueue = new Queue<string>(); // 문장 큐

    public void Awake()
    {
        gameObject.SetActive(false);
    }
    void Start()
    {
        // 대화 큐 데이터 삽입
        dialogueQueue.Enqueue("뭉이\n"+"다녀오겠습니다,");
        dialogueQueue.Enqueue("뭉이\n"+"어머니." );

        
        
        StartDialogue(); // 대화 시작
    }
    public void OnStory()
    {
        gameObject.SetActive(true);
    }

    // 대화창 설정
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

    /// <summary>
    /// Destroy is deferred to the end of the frame, so EndDialogue still runs and blanks the text
    /// first.
    /// </summary>
    public void SkipDialogue()
    {
        dialogueQueue.Clear(); // 큐 비우기
        Destroy(this.gameObject);
        EndDialogue();
    }

    void EndDialogue()
    {
        isDialogueActive = false;
        dialogueText.text = "";
        gameObject.SetActive(false);
    }


}
