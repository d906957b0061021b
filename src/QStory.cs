/*
 * Runs a 35-line dialogue and brings objects on and off screen at set points in it. Awake does not
 * hide the object, so Start sets the targets' visibility, fills the queue and shows the first line
 * as soon as the scene starts. ShowNextDialogue reads the remaining count before each dequeue to
 * pick the staging step. The call after the last line hides target3 through target5 and the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class QStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // TMP 텍스트 컴포넌트
    private Queue<string> dialogueQueue = new Queue<string>(); // 대사 큐
    private bool isDialogueActive; // 대화 활성화 여부

    [SerializeField] GameObject target;
    [SerializeField] GameObject target2;
    [SerializeField] GameObject target3;
    [SerializeField] GameObject target4;
    [SerializeField] GameObject target5;

    void Start()
    {
        target2.SetActive(true);
        target3.SetActive(false);
        target4.SetActive(false);
        target5.SetActive(false);

        // 대사 큐에 대사 추가
        dialogueQueue.Enqueue("□□\n얘들아... 미안해...");
        dialogueQueue.Enqueue("□□\n나는... 너희들 없인 아무것도 아니었나 봐.....");
        dialogueQueue.Enqueue("□□\n.....");
        dialogueQueue.Enqueue("뭉이\n검은 구름은 진짜 나빠요!");
        dialogueQueue.Enqueue("□□\n이 목소리는..?");
        dialogueQueue.Enqueue("□□□\n그래? 그럼 뭉이는 검은 구름을 혼내줄 거야?");
        dialogueQueue.Enqueue("뭉이\n당연하죠! 전 꼭 검은 구름을 무찌르고 다시 이 세계에 비가 내리게 할 거예요!");
        dialogueQueue.Enqueue("□□□\n음... 궁금한 점이 하나 있는데, 뭉이는 왜 검은 구름을 무찌르고 싶은 거야?");
        dialogueQueue.Enqueue("뭉이\n제가 검은 구름을 쓰러뜨리면 같이 구름 마을로 돌아갈 수 있으니까요! 그리고...");
        dialogueQueue.Enqueue("□□□\n그리고?");
        dialogueQueue.Enqueue("뭉이\n저는 세계를 구하는 멋진 용사가 될 거니까요!");
        dialogueQueue.Enqueue("□□□\n훗... 그래, 넌 꼭 해낼 수 있을 거란다...");
        dialogueQueue.Enqueue("□□□\n그럼 나도 무지개를 다시 한번 볼 수 있으려나?");
        dialogueQueue.Enqueue("□□\n...");
        dialogueQueue.Enqueue("???\n고개를 들어.");
        dialogueQueue.Enqueue("□□\n당신은..?");
        dialogueQueue.Enqueue("젊은 촌장 구름의 영혼\n너희는... 우리를 구했잖아?");
        dialogueQueue.Enqueue("뭉이\n그때 과거에서 봤던...!");
        dialogueQueue.Enqueue("의사 구름의 영혼\n맞아, 너희가 우리를 죽여준 덕분에 우리는 검은 구름에게서 해방될 수 있었어.");
        dialogueQueue.Enqueue("과학자 구름의 영혼\n그리고... 이제는 우리가 널 도와주러 왔지.");
        dialogueQueue.Enqueue("뭉이\n절 도와준다고요...?");
        dialogueQueue.Enqueue("젊은 촌장 구름의 영혼\n그래, 이건 원래 우리의 책임이니까.");
        dialogueQueue.Enqueue("의사 구름의 영혼\n맞아, 우리는... 한심하게도 우리의 책임을 너희를 비롯한 어린아이들에게 넘기고 말았어.");
        dialogueQueue.Enqueue("과학자 구름의 영혼\n이건 우리 때문에 시작된 이야기이니...");
        dialogueQueue.Enqueue("세 구름의 영혼\n우리가 끝맺을 차례야.");
        dialogueQueue.Enqueue("뭉이\n하지만 여러분은 이미...");
        dialogueQueue.Enqueue("젊은 촌장 구름의 영혼\n그래, 우린 이미 죽었지.");
        dialogueQueue.Enqueue("의사 구름의 영혼\n하지만 죽은 우리가 너에게 해줄 수 있는 마지막 일이 있어.");
        dialogueQueue.Enqueue("과학자 구름의 영혼\n순수한 힘... 그 힘의 본질이 뭔지 아니?");
        dialogueQueue.Enqueue("뭉이\n설마...!");
        dialogueQueue.Enqueue("과학자 구름의 영혼\n그래, 바로 영혼이야.");
        dialogueQueue.Enqueue("과학자 구름의 영혼\n순수한 힘은 바로 아무것도 없는 영혼 그 자체를 정제한 힘이야.");
        dialogueQueue.Enqueue("뭉이\n여러분..!");
        dialogueQueue.Enqueue("젊은 촌장 구름의 영혼\n그래, 우리의 영혼을 너에게 맡기마.");
        dialogueQueue.Enqueue("의사 구름의 영혼\n이제... 앞으로 나아가렴");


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

        // Counts map to lines from the front: with 35 queued, count 21 is the 15th line (35 - 21 +
        // 1), so target2 is hidden as that line shows.
        if (dialogueQueue.Count == 21)
        {
            target2.SetActive(false);
        }
        // These are separate ifs, but each count matches only one, so their order does not matter.
        // Count 18 is the 18th line, where target's sprite turns white if it has a SpriteRenderer.
        if (dialogueQueue.Count == 18)
        {
            SpriteRenderer spriteRenderer = target.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
            {
                spriteRenderer.color = Color.white; // 스프라이트를 흰색으로 설정
            }
        }
        // Counts 19, 17 and 16 reveal target3, target4 and target5 on the 17th, 19th and 20th
        // lines, one per click.
        if (dialogueQueue.Count == 19)
        {
            target3.SetActive(true);
        }
        if (dialogueQueue.Count == 17)
        {
            target4.SetActive(true);
        }
        if (dialogueQueue.Count == 16)
        {
            target5.SetActive(true);
        }
        string currentDialogue = dialogueQueue.Dequeue();
        dialogueText.text = currentDialogue;
    }

    /// <summary>
    /// Skipping is disabled here: the call only logs, so every count-triggered step above still
    /// runs in order.
    /// </summary>
    public void SkipDialogue()
    {
        Debug.Log("스킵 불가");
    }

    /// <summary>
    /// Only target3 to target5 are hidden here; target2 has been hidden since count 21, and target
    /// keeps its white color.
    /// </summary>
    void EndDialogue()
    {
        // 대사를 비활성화하고 DialogueManager 비활성화

        target3.SetActive(false);
        target4.SetActive(false);
        target5.SetActive(false);
        isDialogueActive = false;
        dialogueText.text = "";
        this.gameObject.SetActive(false);
    }
}
