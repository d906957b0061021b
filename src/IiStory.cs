/*
 * Shows a scripted conversation, one queued line per call. Awake hides the object, and OnStory
 * reveals it. On that first activation, Start queues every line and calls StartDialogue to display
 * the first one. Each later ShowNextDialogue call, typically from a button, takes one entry off
 * the front. When nothing is left, or after SkipDialogue empties the queue, EndDialogue clears the
 * text and hides the object. Entries use a speaker name, a newline, and the spoken text.
 */
using TMPro;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class IiStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;  // 텍스트를 표시할 UI Text
    private bool isDialogueActive = false;  // 대화가 진행 중인지 추적

    // 대화문을 저장할 Queue
    private Queue<string> dialogueQueue = new Queue<string>();

    public void Awake()
    {
        // Hidden at load; the dialogue begins only when OnStory turns the object on.
        gameObject.SetActive(false);
    }

    void Start()
    {
        // 대화문을 Queue에 추가
        dialogueQueue.Enqueue("뭉이\n이 검은 자국은...");
        dialogueQueue.Enqueue("라임\n...검은 구름의 영향일 가능성이 커. 즉, 우리가 점점 검은 구름에 가까워지고 있다는 뜻이겠지.");
        dialogueQueue.Enqueue("배앰\n일단 뭐라도 남아 있는지 찾아보자!");
        // This is narration with no speaker. The empty name part before the newline keeps the text
        // on the second line.
        dialogueQueue.Enqueue("\n(잠시 후)");
        dialogueQueue.Enqueue("뭉이\n예들아, 뭐 찾은 거 있어?");
        dialogueQueue.Enqueue("라임\n응. 일단 정보를 모아보자.");
        dialogueQueue.Enqueue("라임\n음... 일단 우리가 가지고 있던 기존의 정보는 이래, 일단 검은 구름을 쓰러뜨릴려면 순수한 힘이 필요해.");
        dialogueQueue.Enqueue("라임\n그리고 구름 마을에는 검은 구름이 갇혀 있고,");
        dialogueQueue.Enqueue("라임\n구름 마을의 대문은 잠겨 있어, 때문에 문지기를 이을 자질이 있는 동물을 찾아야 해.");
        dialogueQueue.Enqueue("라임\n그리고 이게 우리가 새로 얻은 정보, 동굴에서 배앰이 가져온 일기야. 다행히 뭉이가 고대어를 읽을 수 있어서 해석할 수 있었어.");
        dialogueQueue.Enqueue("배앰\n멸망의 폭풍, 문지기의 자질, 과거의 환영, 고대어?");
        dialogueQueue.Enqueue("뭉이\n으윽... 갑자기 엄청난 고유명사가...");
        dialogueQueue.Enqueue("라임\n내가 설명해 줄게, 우선 멸망의 폭풍은 고대 마법이야. 이 마법을 사용하면 세계를 물에 잠기게 할 수 있어, 대신 엄청난 '비'를 필요로 한데.");
        dialogueQueue.Enqueue("뭉이\n세계를 물에 잠기게 한다고?!");
        dialogueQueue.Enqueue("라임\n응, 내 추측이 맞지 않았으면 좋겠지만 비가 오랫동안 오지 않았고, 비를 관리하는 구름 마을에 검은 구름이 갇혀 있다는 건...");
        dialogueQueue.Enqueue("배앰\n...얘들아, 하늘을 봐...");
        dialogueQueue.Enqueue("뭉이\n...저건 평범한 구름이 아니야, 저건 아마...");
        dialogueQueue.Enqueue("배앰\n검은 구름이... 저렇게나 크다고?");
        dialogueQueue.Enqueue("라임\n아마 본체는 아닐 거야, 검은 구름은 구름 마을에 갇혀 있으니까. 그렇지만 확실한 것은...");
        dialogueQueue.Enqueue("라임\n시간이 얼마 남지 않았다는 것이겠지.");
        dialogueQueue.Enqueue("배앰\n그럼 문지기의 자질은 뭐야?");
        dialogueQueue.Enqueue("라임\n이런 전설이 있어, 문지기를 이을 자질이 있는 자는 푸른빛 피를 흘린다.");
        dialogueQueue.Enqueue("뭉이\n배앰아... 너 몸에 푸른-");
        dialogueQueue.Enqueue("배앰\n잠깐잠깐! 이건 피가 아니야! 붕대로 날 묶으려고 하지 마!");
        dialogueQueue.Enqueue("뭉이\n까비!");
        dialogueQueue.Enqueue("배앰\n일단 넘어가자! 고대어는 왜 여기에 끼어 있는 거야!");
        dialogueQueue.Enqueue("라임\n아마... 구름들은 고대어를 읽고 쓸 수 있지만 검은 구름은 고대어를 읽을 수도 쓸 수도 없는 것 같아. 그래서 구름들의 암구호로 고대어가 사용된 것 같아.");
        dialogueQueue.Enqueue("배앰\n그럼 과거의 환영은 뭐야?");
        dialogueQueue.Enqueue("라임\n과거의 환영도 고대 마법 중 하나야, 과거에 잠시 있을 수 있게 해 준대.");
        dialogueQueue.Enqueue("라임\n몇몇 구름들이 구름 마을의 과거를 볼 수 있는 마법진을 어딘가에 숨겨둔 모양이야.");
        dialogueQueue.Enqueue("뭉이\n구름 마을의 과거를 본다면... 순수한 힘과 문지기에 대해 알 수 있을까?");
        dialogueQueue.Enqueue("라임\n...구름 마을의 과거에서 우리가 뭘 볼 수 있을지는 모르겠지만... 구름 마을의 과거에 무언가가 있는 것은 확실해.");
        dialogueQueue.Enqueue("뭉이\n그럼 여기 x 표시된 지점이 마법진의 위치야?");
        dialogueQueue.Enqueue("배앰\n좋아! 그럼 출발하자!");

        // 대화 시작
        StartDialogue();
    }

    public void OnStory()
    {
        // Start runs only on the first enable, so only the first activation queues the lines.
        // Activating the object again reuses the queue as it was left.
        gameObject.SetActive(true);
    }

    // 대화 시작
    void StartDialogue()
    {
        isDialogueActive = true;
        // Shows the first line in the same frame Start runs, so the box is filled before the
        // player's first click.
        ShowNextDialogue();  // 첫 번째 대화 표시
    }

    // 다음 대화를 표시하는 함수 (버튼 클릭 시 호출)
    public void ShowNextDialogue()
    {
        // 대화가 끝났는지 확인
        if (dialogueQueue.Count == 0)
        {
            // Runs on the call after the final line has been shown, which keeps that line visible
            // until one more click.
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
        // With the queue emptied first, any later ShowNextDialogue call goes straight to
        // EndDialogue.
        dialogueQueue.Clear();
        EndDialogue();
    }

    // 대화가 종료되었을 때 호출
    void EndDialogue()
    {
        isDialogueActive = false;
        // The text is cleared before hiding, so a reactivated box does not show the old last line.
        dialogueText.text = "";  // 텍스트 초기화

        gameObject.SetActive(false);
    }
}
