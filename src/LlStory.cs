using TMPro;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Plain dialogue scene with 9 lines, one per ShowNextDialogue call.
/// </summary>
public class LlStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;  // 텍스트를 표시할 UI Text
    private bool isDialogueActive = false;  // 대화가 진행 중인지 추적

    // 대화문을 저장할 Queue
    private Queue<string> dialogueQueue = new Queue<string>();

    /// <summary>
    /// Starts hidden so dialogue begins only after OnStory.
    /// </summary>
    public void Awake()
    {
        gameObject.SetActive(false);
    }

    void Start()
    {
        // 대화문을 Queue에 추가
        dialogueQueue.Enqueue("교사 구름\n야 빌, 너 친구를 그렇게 때리면 어떡하니?");
        dialogueQueue.Enqueue("빌\n...하지만-");
        dialogueQueue.Enqueue("교사 구름\n됐어, 선생님은 너에게 실망했단다. 두 번 다신 학교에 나오지 말렴.");
        dialogueQueue.Enqueue("배아\n잠깐만요 선생님! 빌이는 저를 지켜주기 위해-");
        dialogueQueue.Enqueue("교사 구름\n배아! 넌 조용히 있으렴! 넌 문지기를 이어야 하잖니? 저런 애랑 엮이면 어떻게 될지는 너도 잘 알겠지?");
        dialogueQueue.Enqueue("배아\n...");
        dialogueQueue.Enqueue("배앰\n저 선생은 정말... 하아, 아니다. 뭉아, 중요한 정보를 하나 얻은 것 같아. 아무래도 저 회색 뱀이 문지기였던 모양이야.");
        dialogueQueue.Enqueue("뭉이\n그래, 저 뱀을 주시하는 게 좋겠어... 근데 왜 이렇게 낯이 익지?");
        dialogueQueue.Enqueue("배앰\n일단 계속 앞으로 가보자.");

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
        // Skip clears the rest and closes at once.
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
