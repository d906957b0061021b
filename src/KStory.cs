using TMPro;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Plain dialogue scene with 5 lines; hides itself when the queue is empty.
/// </summary>
public class KStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;  // 텍스트를 표시할 UI Text
    private bool isDialogueActive = false;  // 대화가 진행 중인지 추적

    // 대화문을 저장할 Queue
    private Queue<string> dialogueQueue = new Queue<string>();

    /// <summary>
    /// Starts hidden so Start fills the queue only after OnStory activates it.
    /// </summary>
    public void Awake()
    {
        gameObject.SetActive(false);
    }

    void Start()
    {
        // 대화문을 Queue에 추가
        dialogueQueue.Enqueue("뭉이\n라임이는...");
        dialogueQueue.Enqueue("배앰\n정신 차려 뭉아! 여기서 좌절해서는 안 돼!");
        dialogueQueue.Enqueue("배앰\n라임이가 벌어준 소중한 시간이야, 여기서 시간낭비할 순 없어!");
        // Repeats the second line word for word; it is a separate queue entry and is shown again.
        dialogueQueue.Enqueue("배앰\n정신 차려 뭉아! 여기서 좌절해서는 안 돼!");
        dialogueQueue.Enqueue("뭉이\n그래, 빨리 가자.");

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
        // Skip clears the remaining lines and closes the panel.
        dialogueQueue.Clear();
        EndDialogue();
    }

    // 대화가 종료되었을 때 호출
    void EndDialogue()
    {
        isDialogueActive = false;
        dialogueText.text = "";  // 텍스트 초기화

        gameObject.SetActive(false);
    }
}
