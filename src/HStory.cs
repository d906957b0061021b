/*
 * Shows a fourteen-line scripted conversation in a TextMeshPro box and freezes game time while it
 * is open: OnStory sets the time scale to 0 before revealing the panel, and EndDialogue, reached
 * by the last line or by SkipDialogue, sets it back to 1.
 */
using System.Collections.Generic;
using TMPro;
using Unity.Cinemachine;
using UnityEngine;

public class HStory : MonoBehaviour
{
    public TextMeshProUGUI dialogueText;
    private bool isDialogueActive = false;
    private Queue<string> dialogueQueue = new Queue<string>();
        public void Awake()
    {
        this.gameObject.SetActive(false);
    }

    void Start()
    {
        dialogueQueue.Enqueue("배앰\n어디서 익숙한 목소리가 들리는데...");
        dialogueQueue.Enqueue("뭉이\n배앰아!!! 우리 좀 도와줘!!!");
        dialogueQueue.Enqueue("배앰\n뭉아! 라임아! 살아 있었구나!");
        dialogueQueue.Enqueue("뭉이\n이상한 소리 하지 말고 우리 좀 도와줘!!!");
        dialogueQueue.Enqueue("배앰\n어?");
        dialogueQueue.Enqueue("뭉이\n뒤를 봐 뒤!!!");
        dialogueQueue.Enqueue("배앰\n뒤?");
        dialogueQueue.Enqueue("배앰\n@(!&^!$&%&$^!& 저게 뭐야!!!");
        dialogueQueue.Enqueue("라임\n검은 구름의 분신이야!");
        dialogueQueue.Enqueue("뭉이\n분신?! 그런 것도 있어?!");
        dialogueQueue.Enqueue("검은 구름의 분신?\n멸망은... 반드시 일어난다...");
        dialogueQueue.Enqueue("검은 구름의 분신?\n죽여라... 막아라...");
        dialogueQueue.Enqueue("검은 구름의 분신?\n희생해라... 구해라...");
        dialogueQueue.Enqueue("배앰\n저쪽에 강력한 폭탄이 있어! 저쪽으로 유인하자!");
        StartDialogue();
    }

    public void OnStory()
    {
        // Setting the scale first means time-scaled motion and physics are already halted when the
        // panel and its first line appear.
        Time.timeScale = 0;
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
        // Writes 1 rather than the scale in effect before OnStory, so both ways of closing resume
        // at normal speed.
        Time.timeScale = 1;
        isDialogueActive = false;
        dialogueText.text = "";
        this.gameObject.SetActive(false);
    }
}
