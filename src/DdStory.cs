/*
 * Plays a thirteen-line scripted exchange with the same queue and text-box flow as the other story
 * panels, and sends three scene objects off to a fixed point through their DdStoryMove components.
 * The move happens as the twelfth line appears, or when SkipDialogue runs, so the figures are gone
 * whichever way the scene ends.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class DdStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;
    private bool isDialogueActive = false;
    private Queue<string> dialogueQueue = new Queue<string>();

    /// <summary>
    /// All three must be assigned in the Inspector; only the GetComponent results below are
    /// null-checked.
    /// </summary>
    [SerializeField] private DdStoryMove _1ddStoryMove;
    [SerializeField] private DdStoryMove _2ddStoryMove;
    [SerializeField] private DdStoryMove _3ddStoryMove;
        public void Awake()
    {
        this.gameObject.SetActive(false);
    }

    void Start()
    {
        dialogueQueue.Enqueue("뭉이\n쉿...");
        dialogueQueue.Enqueue("뭉이\n저기 검은 구름의 수하들이 있어.");
        dialogueQueue.Enqueue("검은 구름의 수하1\n... --- ...");
        dialogueQueue.Enqueue("검은 구름의 수하2\n..-. --- .-.. .-.. --- .--   -- .");
        dialogueQueue.Enqueue("검은 구름의 수하1\n... .- -.-. .-. .. ..-. .. -.-. .");
        dialogueQueue.Enqueue("라임\n무슨 소리를 하는 거지?");
        dialogueQueue.Enqueue("뭉이\n'저 언어... 어딘가 익숙한데?'");
        dialogueQueue.Enqueue("배앰\n조금 더 가까이서 들어봐야...");
        dialogueQueue.Enqueue("\n부스럭");
        dialogueQueue.Enqueue("배앰\n엣");
        dialogueQueue.Enqueue("검은 구름의 수하1/2/3\n... --- .-. .-. -.--");
        dialogueQueue.Enqueue("뭉이\n위험... 어라? 도망가는데?");
        dialogueQueue.Enqueue("배앰\n이대로 놓쳐서는 안돼! 쫓아가자!");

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

    /// <summary>
    /// Returns after hiding on an empty queue, so a call after the last line only closes the panel.
    /// </summary>
    public void ShowNextDialogue()
    {
        if (dialogueQueue.Count == 0)
        {
            EndDialogue();
            return;
        }

        if (dialogueQueue.Count == 2)
        {
            DdStoryMove moveScript = _1ddStoryMove.GetComponent<DdStoryMove>();

            if (moveScript != null)
            {
                moveScript.StoryEnemyMove();
            }
            DdStoryMove moveScript2 = _2ddStoryMove.GetComponent<DdStoryMove>();

            if (moveScript2 != null)
            {
                moveScript2.StoryEnemyMove();
            }
            DdStoryMove moveScript3 = _3ddStoryMove.GetComponent<DdStoryMove>();

            if (moveScript3 != null)
            {
                moveScript3.StoryEnemyMove();
            }
        }

        string line = dialogueQueue.Dequeue();

        dialogueText.text = line;
    }

    /// <summary>
    /// StoryEnemyMove sets a fixed position, so repeating it after the twelfth line already moved
    /// the figures changes nothing.
    /// </summary>
    public void SkipDialogue()
    {

        DdStoryMove moveScript = _1ddStoryMove.GetComponent<DdStoryMove>();

        if (moveScript != null)
        {
            moveScript.StoryEnemyMove();
        }
        DdStoryMove moveScript2 = _2ddStoryMove.GetComponent<DdStoryMove>();

        if (moveScript2 != null)
        {
            moveScript2.StoryEnemyMove();
        }
        DdStoryMove moveScript3 = _3ddStoryMove.GetComponent<DdStoryMove>();

        if (moveScript3 != null)
        {
            moveScript3.StoryEnemyMove();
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
