/*
 * Shows an eleven-line monologue from one speaker, one line per ShowNextDialogue call, in a
 * TextMeshPro box; OnStory reveals the panel, and reaching the end of the queue or calling
 * SkipDialogue clears the text and hides it.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;



public class FStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;
    private bool isDialogueActive = false;
    private Queue<string> dialogueQueue = new Queue<string>();
        /// <summary>
        /// Hiding at once keeps Start, which queues the lines and shows the first, from running
        /// until OnStory activates the object.
        /// </summary>
        public void Awake()
    {
        this.gameObject.SetActive(false);
    }

    void Start()
    {
        dialogueQueue.Enqueue("배앰\n허억... 허억...  대체 얼마나 달린 거지?");
        dialogueQueue.Enqueue("배앰\n아! 난 다리가 없으니까 달리는 게 아니라 기어다니는 건가? 하하하!");
        dialogueQueue.Enqueue("배앰\n...뭉아, 재미없었니...?");
        dialogueQueue.Enqueue("배앰\n에잇! 그게 중요한 게 아니야! 저 녀석들 충분히 싸워서 이길 수 있을 것 같았는데!");
        dialogueQueue.Enqueue("배앰\n뭉아, 지금이라도 돌아가서 라임이를 도와...");
        dialogueQueue.Enqueue("배앰\n뭉아...?");
        dialogueQueue.Enqueue("배앰\n혹시... 우리 갈라진거야?");
        dialogueQueue.Enqueue("배앰\n녀석들 특유의 불쾌한 기운이 느껴지지 않아... 날 따라오지 않는다면...");
        dialogueQueue.Enqueue("배앰\n설마... 뭉이는 강할거야... 그리고 라임이가 시간을 끌어주고 있으니까...");
        dialogueQueue.Enqueue("배앰\n그렇지만, 적은 셋이나 돼...");
        dialogueQueue.Enqueue("배앰\n잰장, 빨리 뭉이를 찾아야 해!");
        StartDialogue();
    }

    /// <summary>
    /// Start runs once per component, so activating again after the end brings back a blank text
    /// box with nothing queued; the next ShowNextDialogue just hides it.
    /// </summary>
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

        string line = dialogueQueue.Dequeue();
        
        dialogueText.text = line;
    }

    public void SkipDialogue()
    {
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
