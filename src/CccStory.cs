/*
 * Plays an 8-line dialogue that is kept inactive from Awake until OnStory. Start then queues the
 * lines and shows the first, and each ShowNextDialogue call shows the next. The call after the
 * last line, or SkipDialogue, blanks the text and hides the object.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class CccStory : MonoBehaviour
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
        // 대화 데이터 삽입 (큐에 문장 추가)
        dialogueQueue.Enqueue("뭉이\n배앰아, 안색이 별로 좋지 않은데... 무슨 일 있어?");
        dialogueQueue.Enqueue("배앰\n아... 티 났어? 난 사실 이번 여행에서 이루려는 목표가 한 가지 더 있어.");
        dialogueQueue.Enqueue("뭉이\n그게 뭔데?");
        dialogueQueue.Enqueue("배앰\n...내 부모님을 찾는 거야.");
        dialogueQueue.Enqueue("배앰\n내 부모님은 나와 동생을 버리셨어, 어릴 적이라 부모님 얼굴도 기억나지 않아.");
        dialogueQueue.Enqueue("배앰\n그렇지만... 왜 나와 동생을 버렸는지 이유라도 듣고 싶어.");
        dialogueQueue.Enqueue("뭉이\n꼭 부모님을 다시 만날 수 있을 거야! 만약 이번 여행이 끝나고도 찾지 못한다면 내가 너의 부모님을 찾는 걸 도와줄게!");
        dialogueQueue.Enqueue("배앰\n...고마워!");




        StartDialogue(); // 대화 시작
    }
    public void OnStory()
    {
        gameObject.SetActive(true);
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
        EndDialogue();
    }

    /// <summary>
    /// The object is only deactivated, so the component and its emptied queue remain for a later
    /// OnStory.
    /// </summary>
    void EndDialogue()
    {
        isDialogueActive = false;
        dialogueText.text = "";
        gameObject.SetActive(false);
    }
}
