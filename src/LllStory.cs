using TMPro;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Plain dialogue scene with 15 lines, one per ShowNextDialogue call.
/// </summary>
public class LllStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;  // 텍스트를 표시할 UI Text
    private bool isDialogueActive = false;  // 대화가 진행 중인지 추적

    // 대화문을 저장할 Queue
    private Queue<string> dialogueQueue = new Queue<string>();

    /// <summary>
    /// Starts hidden; the first OnStory runs Start, which fills and begins the queue.
    /// </summary>
    public void Awake()
    {
        gameObject.SetActive(false);
    }

    void Start()
    {
        // 대화문을 Queue에 추가
        dialogueQueue.Enqueue("장로 구름1\n그게 말이 됩니까? 우린 죽기 싫다고요!");
        dialogueQueue.Enqueue("과학자 구름\n하지만... 누군가는 비구름이 되어 세상에 비를 내려야 해요.");
        dialogueQueue.Enqueue("장로 구름2\n우린 좀 더 오래 살아야 한다고요! 비구름이 되어 고통스럽게 비를 내리며 소멸하고 싶지 않아요!");
        dialogueQueue.Enqueue("배앰\n비구름이 된다는 것이 그렇게나 고통스러운 일이었다고...?");
        dialogueQueue.Enqueue("젊은 촌장 구름\n그렇지만... 무지개다리를 건너 비구름이 되는 것이 우리 어른 구름들의 책임입니다.");
        dialogueQueue.Enqueue("장로 구름3\n그런 책임은 자네들같이 겁 없고 어린놈들이나 지라고 해! 우리가 왜 너희들을 위해 죽어야 하는데!");
        dialogueQueue.Enqueue("의사 구름\n여러분...");
        dialogueQueue.Enqueue("장로 구름4\n자네는 조용히 있게!");
        dialogueQueue.Enqueue("빌\n이게 구름 마을의 실태야, 어른들은 자신의 책임을 아이들에게 떠넘기려고 하지. 넌 아직도 구름 마을이 좋나?");
        // The box glyphs are the speaker label as written and show as is.
        dialogueQueue.Enqueue("□□□\n하나 정정할게, 난 구름 마을이 좋다고 한 적 없어.");
        dialogueQueue.Enqueue("빌\n뭐? 그럼 왜 날 구름 마을로 데려갈려고 하는 거지?");
        dialogueQueue.Enqueue("□□□\n모든 구름이 나쁜 건 아니야, 내 착한 친구들도 있고... 그리고 네 표정이 너무 외로워 보였거든.");
        dialogueQueue.Enqueue("빌\n.....");
        dialogueQueue.Enqueue("뭉이\n무지개다리를 건넌다는 것이... 그런 뜻이었어?");
        dialogueQueue.Enqueue("배앰\n으음... 검은 구름에 대한 정보는 하나도 안 보이네.");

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
        // Skip empties the queue so a later click does not bring back old lines.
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
