/*
 * Plays a 34-line scripted conversation and switches six serialized scene objects on and off at
 * fixed points in it, then reveals taggetNext when it finishes. Awake hides this panel and sets
 * the starting visibility of the objects. Start runs once the panel is active again, queues the
 * lines and shows the first. Each ShowNextDialogue call reads the remaining count before dequeuing
 * and applies any toggle tied to that count. SkipDialogue does not end the conversation; it ends
 * only by stepping through every line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class OoStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // 대화 내용을 표시할 UI Text
    private Queue<string> dialogueQueue = new Queue<string>(); // 대화 큐
    private bool isDialogueActive = false; // 대화 활성화 상태

    [SerializeField] GameObject taggetObj1;
    [SerializeField] GameObject taggetObj2;
    [SerializeField] GameObject taggetObj3;
    [SerializeField] GameObject taggetObj4;
    [SerializeField] GameObject taggetObj5;
    [SerializeField] GameObject taggetObj6;

    [SerializeField] GameObject taggetNext;

    public void Awake()
    {
        // Starting state: taggetObj5 and taggetObj6 are visible, and taggetObj1 to taggetObj4 and
        // taggetNext are hidden. The method keeps running after deactivating its own object, so
        // the later calls still apply.
        this.gameObject.SetActive(false);
        taggetObj6.SetActive(true);
        taggetObj5.SetActive(true);
        taggetObj4.SetActive(false);
        taggetObj3.SetActive(false);
        taggetObj2.SetActive(false);
        taggetObj1.SetActive(false);
        taggetNext.SetActive(false);
    }


    void Start()
    {
        // 대화 내용을 큐에 추가
        dialogueQueue.Enqueue("배앰\n젠장! 열려! 열리라고! 왜 안 열리는 건데!");
        dialogueQueue.Enqueue("배앰\n난 문지기의 자손이잖아? 재발 좀 열리라고!");
        dialogueQueue.Enqueue("뭉이\n배앰아! 조심해!");
        dialogueQueue.Enqueue("배앰\n저 녀석이 여기 왔다는 건...");
        dialogueQueue.Enqueue("뭉이\n.....");
        dialogueQueue.Enqueue("융합된 구름들(침식)\n#$*@^%$^#*$!!!!!");
        dialogueQueue.Enqueue("뭉이\n잠깐, 저 녀석들 조금 이상하지 않아?");
        dialogueQueue.Enqueue("배앰\n공격을 망설이고 있어... 게다가... 상처...?");
        dialogueQueue.Enqueue("배앰\n라임이야! 라임이가 해낸 거라고!");
        dialogueQueue.Enqueue("뭉이\n내가 시선을 끌게!");
        dialogueQueue.Enqueue("융합된 구름들(침식)\n#$*@^%$^#*$!!!!!");
        dialogueQueue.Enqueue("뭉이\n지금이야!");
        dialogueQueue.Enqueue("배앰\n받아라!!!");
        dialogueQueue.Enqueue("구름들\n고마워.....");
        dialogueQueue.Enqueue("뭉이\n...");
        dialogueQueue.Enqueue("??\n배앰아...");
        dialogueQueue.Enqueue("배앰\n어머니...?");
        dialogueQueue.Enqueue("배아\n결국... 여기까지 왔구나...");
        dialogueQueue.Enqueue("배앰\n죄송해요... 하지만... 저는 이 문을 열어야 해요.");
        dialogueQueue.Enqueue("배아\n미안해... 이제 너에게 직책을 넘겨줄게...");
        dialogueQueue.Enqueue("배아\n안녕...");
        dialogueQueue.Enqueue("배앰\n어머니... 안녕히 가세요...");
        dialogueQueue.Enqueue("배앰\n열려라!!!");
        dialogueQueue.Enqueue("뭉이\n배앰아... 너...");
        dialogueQueue.Enqueue("배앰\n하하... 미안해... 검은 구름을 같이 무찌르겠다고 약속했는데...");
        dialogueQueue.Enqueue("배앰\n그 약속은 못 지킬 것 같아...");
        dialogueQueue.Enqueue("뭉이\n괜찮아... 미안해...");
        dialogueQueue.Enqueue("배앰\n내 부탁 하나만 들어 줄 수 있어?");
        dialogueQueue.Enqueue("뭉이\n당연하지...");
        dialogueQueue.Enqueue("배앰\n이 편지를... 내 동생에게 전해줘.");
        dialogueQueue.Enqueue("뭉이\n하지만... 그 병은...");
        dialogueQueue.Enqueue("배앰\n알아... 이미 이 세상에 없더라도... 마음만은... 전해졌으면 해...");
        dialogueQueue.Enqueue("뭉이\n안녕...");
        dialogueQueue.Enqueue("배앰\n그래, 잘 있어... 용사님.");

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
            // taggetObj6 is hidden only on the call after the last line, alongside EndDialogue.
            taggetObj6.SetActive(false);
            EndDialogue();
            return;
        }
        if (dialogueQueue.Count == 11)
        {
            taggetObj5.SetActive(false);
            taggetObj4.SetActive(true);
        }
        if (dialogueQueue.Count == 13)
        {
            taggetObj3.SetActive(false);
        }
        if (dialogueQueue.Count == 19)
        {
            taggetObj3.SetActive(true);
        }
        if (dialogueQueue.Count == 21)
        {
            taggetObj2.SetActive(false);
            taggetObj1.SetActive(false);
        }
        if (dialogueQueue.Count == 25)
        {
            taggetObj2.SetActive(true);
        }
        if (dialogueQueue.Count == 32)
        {
            taggetObj1.SetActive(true);
        }
        string dialogueLine = dialogueQueue.Dequeue();
        dialogueText.text = dialogueLine;
    }

    public void SkipDialogue()
    {
        Debug.Log("스킵 불가");
    }

    void EndDialogue()
    {
        // taggetNext is shown only from here, and because SkipDialogue never reaches this method,
        // only by stepping past the final line.
        taggetNext.SetActive(true);
        isDialogueActive = false;
        dialogueText.text = ""; // 대화창 초기화
        this.gameObject.SetActive(false); // 대화창 비활성화
    }
}
