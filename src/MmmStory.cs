/*
 * Presents a long scripted exchange, one queued line at a time, in a TextMeshPro text field. Awake
 * hides the object; once it is active again, Start enqueues the lines and shows the first one.
 * ShowNextDialogue advances by one line per call and ends the conversation when the queue is
 * empty. SkipDialogue drops the remaining lines and ends it immediately. Ending blanks the text
 * and deactivates the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class MmmStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // 대화 내용을 표시할 UI Text
    private Queue<string> dialogueQueue = new Queue<string>(); // 대화 큐
    private bool isDialogueActive = false; // 대화 활성화 상태

    public void Awake()
    {
        this.gameObject.SetActive(false);
    }


    void Start()
    {
        // 대화 내용을 큐에 추가
        dialogueQueue.Enqueue("빌\n...");
        dialogueQueue.Enqueue("□□□\n빌아, 이게 무슨 상황이야...?");
        dialogueQueue.Enqueue("배아\n이건 대체...");
        dialogueQueue.Enqueue("빌\n아무래도 멸망의 폭풍이 일어날려는 모양이야.");
        // A speaker label may name two speakers separated by a slash; the label is plain text, and
        // the code does not split it.
        dialogueQueue.Enqueue("□□□/배아\n뭐?!");
        dialogueQueue.Enqueue("뭉이\n멸망의 폭풍이라면... 세계를 물에 잠기게 한다는 고대 마법...? 하지만 지금 이 세계는 물에 잠기지 않았어, 오히려 검은 구름이 멸망의 폭풍을...");
        dialogueQueue.Enqueue("배아\n그런 게 왜 우리 앞에서 일어나려고 하는 건데!");
        dialogueQueue.Enqueue("빌\n...그건 비가 오랫동안 마력을 흡수했기 때문이야.");
        dialogueQueue.Enqueue("빌\n비의 재단은 비가 오염되지 않게 마법으로 비를 보관하고 있어, 하지만 비에 약간의 마력이 계속해서 누적되게 되지.");
        dialogueQueue.Enqueue("빌\n보통은 비구름이 비를 내릴 때 공기 중으로 흩뿌려지지만...");
        dialogueQueue.Enqueue("빌\n오랫동안 아무도 비구름이 되지 않아 이렇게나 많은 비와 마력이 모인 모양이야.");
        dialogueQueue.Enqueue("□□□\n그럼 내가 비구름이 될게! 누군가 비구름이 되어 비를 뿌리면 해결되는 거잖아!");
        dialogueQueue.Enqueue("빌\n아니, 이렇게 많은 비는 평범한 구름이 흡수할 수 없어, 오히려 네가 비에 흡수당할지도 몰라. 그리고... 이건 네 책임이 아니야.");
        dialogueQueue.Enqueue("빌\n내가 검은 구름이 될게.");
        dialogueQueue.Enqueue("□□□/배아\n뭐?! 하지만 그건-");
        dialogueQueue.Enqueue("빌\n그래, 이성을 잃고 모든 것을 파괴하겠지. 하지만... 누군가는 책임을 져야만 해.");
        dialogueQueue.Enqueue("배아\n...그건 네 책임이 아니야!");
        dialogueQueue.Enqueue("빌\n너희가 나에게 말했었지... 어른은 아이들의 책임을 대신 져주는 거라고. 그리고... 너희는 아이도 있잖아?");
        dialogueQueue.Enqueue("□□□\n...미안해");
        dialogueQueue.Enqueue("빌\n사과할 필요 없어, 너희는 멸망의 폭풍을 막을 방법을 찾고 날 죽여줘. 그럼 이 세계에는 다시 비가 내릴 거야.");
        dialogueQueue.Enqueue("배아\n빌아...");
        dialogueQueue.Enqueue("빌\n가, 내가 망설이게 하지 마.");
        dialogueQueue.Enqueue("배아\n□□□아... 가자.");
        dialogueQueue.Enqueue("배앰\n검은 구름은... 멸망의 폭풍을 자신의 몸 안에 계속 가둬두고 있던 거야?");
        dialogueQueue.Enqueue("뭉이\n아무래도... 검은 구름도 이제 한계겠지.");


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
        // Count is checked before Dequeue, so the final line stays visible until one more call
        // arrives, and that call ends the conversation.
        if (dialogueQueue.Count == 0)
        {
            EndDialogue();
            return;
        }

        string dialogueLine = dialogueQueue.Dequeue();
        dialogueText.text = dialogueLine;
    }

    public void SkipDialogue()
    {
        // 대화를 스킵하여 모든 대화를 끝냄
        dialogueQueue.Clear();
        EndDialogue();
    }

    void EndDialogue()
    {
        isDialogueActive = false;
        // Blanking the text before deactivating means the object shows an empty box, not an old
        // line, if it is activated again.
        dialogueText.text = ""; // 대화창 초기화
        this.gameObject.SetActive(false); // 대화창 비활성화
    }
}
