/*
 * Plays a fixed seven-line dialogue as soon as the scene starts. Start fills the queue and shows
 * the first line, and each later ShowNextDialogue call shows the next one. When the queue is
 * empty, the text is cleared and the object hides itself.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class AStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // 텍스트 UI

    private bool isDialogueActive = false; // 대화 상태
    private Queue<string> dialogueQueue = new Queue<string>(); // 문장 큐

    // Start is called before the first frame update
    void Start()
    {
        // 대화 데이터 삽입 (큐에 문장 추가)
        dialogueQueue.Enqueue("뭉이\n음...");
        dialogueQueue.Enqueue("뭉이\n으으음....");
        dialogueQueue.Enqueue("뭉이\n으으으으음.....");
        dialogueQueue.Enqueue("뭉이\n...");
        dialogueQueue.Enqueue("뭉이\n일단 집을 나오긴 했는데... 어디로 가야 하지?");
        dialogueQueue.Enqueue("뭉이\n일단 가까운 아무 마을이나 가보자");
        dialogueQueue.Enqueue("??\n구름...?");



        StartDialogue(); // 대화 시작
    }

    void StartDialogue()
    {
        isDialogueActive = true;
        ShowNextDialogue();
    }

    /// <summary>
    /// With seven lines, Start shows the first and calls 1 to 6 show the rest, so call 7 finds the
    /// queue empty and ends the dialogue.
    /// </summary>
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
        Debug.Log("호시노 귀여워 호시노 귀여워 호시노 귀여워");
        dialogueQueue.Clear(); // 큐 비우기
        // Unity's Destroy takes effect at the end of the frame, so EndDialogue still runs and
        // blanks the text.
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
