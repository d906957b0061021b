/*
 * Plays a forty-four-line scripted conversation through the shared queue and text-box flow, and
 * brackets a middle stretch of it with calls on a Stop component: StopGame as the seventeenth line
 * appears and DonStopGame as the twenty-sixth appears. Both checks read the queue length before
 * the dequeue, so they mark fixed line positions, and SkipDialogue makes the closing call itself
 * when the panel is closed inside that stretch. Editing the line list shifts those positions
 * unless the two numbers are changed to match.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class GStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;
    private bool isDialogueActive = false;
    private Queue<string> dialogueQueue = new Queue<string>();
    /// <summary>
    /// Must be assigned in the Inspector; only the GetComponent result is null-checked.
    /// </summary>
    [SerializeField] private Stop _stop;

    public void Awake()
    {
        this.gameObject.SetActive(false);
    }

    void Start()
    {
        dialogueQueue.Enqueue("뭉이\n후... 이제 이 정도면 따라오지 못하겠지?");
        dialogueQueue.Enqueue("뭉이\n배앰아... 일단 동굴 밖으로... 배앰아?");
        dialogueQueue.Enqueue("뭉이\n...");
        dialogueQueue.Enqueue("뭉이\n일단 움직이자, 배앰은 분명 어딘가에서 날 찾고 있을 거야... 무슨 일 없을 거야...");
        dialogueQueue.Enqueue("뭉이\n그런데... 이제 어디로 가야...");
        dialogueQueue.Enqueue("???\n여기야...");
        dialogueQueue.Enqueue("뭉이\n?!");
        dialogueQueue.Enqueue("뭉이\n누구지?!");
        dialogueQueue.Enqueue("???\n이끈다...");
        dialogueQueue.Enqueue("뭉이\n유령?!");
        dialogueQueue.Enqueue("???\n너희를...");
        dialogueQueue.Enqueue("???\n무지개다리로...");
        dialogueQueue.Enqueue("뭉이\n무지개다리? 너 뭔가 아는 게 있어?!");
        dialogueQueue.Enqueue("???\n난...");
        dialogueQueue.Enqueue("문지기?\n문지기다...");
        dialogueQueue.Enqueue("뭉이\n문지기? 어디서 들어 본 것 같은데...");
        dialogueQueue.Enqueue("□□□\n뭉아, 문지기에 대해 아니?");
        dialogueQueue.Enqueue("뭉이\n문지기가 뭔데요?");
        dialogueQueue.Enqueue("□□□\n문지기는 구름 마을로 들어가는 대문을 지키는 동물이란다. 문지기들은 다음 세대에게 직책을 계속 넘겨주며 문을 지키고 있어.");
        dialogueQueue.Enqueue("뭉이\n우와! 대문을 지킨다니! 멋져요!");
        dialogueQueue.Enqueue("□□□\n갑자기 왜 문지기에 대해 알려주는지 아니?");
        dialogueQueue.Enqueue("뭉이\n어... 모르겠어요");
        dialogueQueue.Enqueue("□□□\n그건 문지기만이 대문을 열 수 있기 때문이란다. 나중에 구름 마을에 가려면 꼭 문지기 친구를 데려가야 할 거야.");
        dialogueQueue.Enqueue("뭉이\n내? 문지기님은 계속 대문을 지키고 있는 거 아니었나요?");
        dialogueQueue.Enqueue("□□□\n그건... 문지기가 죽었기 때문이란다.");
        dialogueQueue.Enqueue("뭉이\n문지기님은 그럼 검은 구름에게...");
        dialogueQueue.Enqueue("뭉이\n문지기님! 아직 의지가 남아 있다면 절 친구들에게 이끌어 주세요!");
        dialogueQueue.Enqueue("문지기의 의지?\n내 영혼은... 오래 전...");
        dialogueQueue.Enqueue("문지기의 의지?\n검은 구름의 수하들과...");
        dialogueQueue.Enqueue("문지기의 의지?\n하나가 됐어...");
        dialogueQueue.Enqueue("문지기의 의지?\n난...");
        dialogueQueue.Enqueue("문지기의 의지?\n널 많이 도와줄 수 없어...");
        dialogueQueue.Enqueue("문지기의 의지?\n내가 할 수 있는 건...");
        dialogueQueue.Enqueue("뭉이\n저기...");
        dialogueQueue.Enqueue("문지기의 의지?\n...?");
        dialogueQueue.Enqueue("뭉이\n'...'은 컨셉인가요?");
        dialogueQueue.Enqueue("문지기의 의지?\n응.");
        dialogueQueue.Enqueue("뭉이\n그럼 한 줄 요약을 해주실 수 있으신가요?");
        dialogueQueue.Enqueue("문지기의 의지?\n나검은구름수하들한테영혼묶임");
        dialogueQueue.Enqueue("뭉이\n그렇군요! 그럼 저를 도와주실 수 있으신가요?");
        dialogueQueue.Enqueue("문지기의 의지?\n친구는못찾아주는데검은구름정보있는곳은알려줌");
        dialogueQueue.Enqueue("문지기의 의지?\n저쪽으로쭉직진하면됨");
        dialogueQueue.Enqueue("뭉이\n감사합니다!");
        dialogueQueue.Enqueue("문지기의 의지?\n그럼난20000");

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

        if(dialogueQueue.Count == 28)
        {
            Stop stopScript = _stop.GetComponent<Stop>();

            if (stopScript != null)
            {
                stopScript.StopGame();
                Debug.Log("호시노는 겁나 귀엽다.");
            }
        }

        if(dialogueQueue.Count == 19)
        {
            Stop stopScript = _stop.GetComponent<Stop>();

            if (stopScript != null)
            {
                stopScript.DonStopGame();
                Debug.Log("일시정지");
            }
        }

        string line = dialogueQueue.Dequeue();

        dialogueText.text = line;
    }

    /// <summary>
    /// Skipping clears and closes without passing either Count check, so a skip while stopped
    /// (seventeenth to twenty-fifth line shown, 27 to 19 left) calls DonStopGame here.
    /// </summary>
    public void SkipDialogue()
    {
        if (dialogueQueue.Count < 28 && dialogueQueue.Count >= 19)
        {
            Stop stopScript = _stop.GetComponent<Stop>();

            if (stopScript != null)
            {
                stopScript.DonStopGame();
            }
        }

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
