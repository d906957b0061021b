/*
 * Plays a seventeen-line scripted conversation and, when it ends or is skipped, moves one scene
 * object to a fixed point through EStoryMove. Nothing here hides the object, so Start queues the
 * lines and shows the first as soon as the component first runs.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class EStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;
    private bool isDialogueActive = false;
    private Queue<string> dialogueQueue = new Queue<string>();

    /// <summary>
    /// Must be assigned in the Inspector; only the GetComponent result is null-checked.
    /// </summary>
    [SerializeField] private EStoryMove _1eStoryMove;

    void Start()
    {
        dialogueQueue.Enqueue("배앰\n그... 얘들아");
        dialogueQueue.Enqueue("라임\n...배앰아, 네가 무슨 말 하려는지 알아.");
        dialogueQueue.Enqueue("뭉이\n응, 아무래도 우리 유인당한 것 같아.");
        dialogueQueue.Enqueue("배앰\n아니... 그...");
        dialogueQueue.Enqueue("라임\n내가 녀석들을 유인할게, 너희는 먼저 가.");
        dialogueQueue.Enqueue("뭉이\n뭐? 너 혼자서는 위험-");
        dialogueQueue.Enqueue("라임\n괜찮아, 난 맷집 하나만큼은 좋거든, 그리고...");
        dialogueQueue.Enqueue("라임\n난 슬라임이야, 작은 틈만 있어도 언제든지 빠져나갈 수 있어.");
        dialogueQueue.Enqueue("뭉이\n...알겠어, 무사해야 해!");
        dialogueQueue.Enqueue("라임\n그런데... 왜 내 걱정을 하는 거야?");
        dialogueQueue.Enqueue("뭉이\n당연한 거 아냐? 우린 친구잖아!");
        dialogueQueue.Enqueue("라임\n친구... 그래, 여긴 나에게 맡기고 어서 가.");
        dialogueQueue.Enqueue("뭉이\n가자 배앰아!");
        dialogueQueue.Enqueue("배앰\n아니잠깐얘들아내말좀들어줘");
        dialogueQueue.Enqueue("배앰\n진짜 가는거야???");
        dialogueQueue.Enqueue("배앰\n얘들아???");
        dialogueQueue.Enqueue("배앰\n같이가!!!");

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
            EStoryMove moveScript = _1eStoryMove.GetComponent<EStoryMove>();

            if (moveScript != null)
            {
                moveScript.StoryEnemyMove();
            }

            EndDialogue();
            return;
        }

        string line = dialogueQueue.Dequeue();

        // ── 텍스트 출력 ──
        
        dialogueText.text = line;
    }

    /// <summary>
    /// Moving here as well means the object ends in the same place whether the conversation is
    /// finished or skipped.
    /// </summary>
    public void SkipDialogue()
    {
        Debug.Log("호시노 귀여워 호시노 귀여워 호시노 귀여워");
        EStoryMove moveScript = _1eStoryMove.GetComponent<EStoryMove>();

        if (moveScript != null)
        {
            moveScript.StoryEnemyMove();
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
