using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class GgStory : MonoBehaviour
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
        dialogueQueue.Enqueue("뭉이\n여기가 검은 구름에 대한 정보가 있는 곳인가?");
        dialogueQueue.Enqueue("뭉이\n글씨?...");
        dialogueQueue.Enqueue("뭉이\n오래되지 않았어, 이건... 누군가의 메시지일 가능성이 커");
        dialogueQueue.Enqueue("뭉이\n어라... '...---...'? 이거... 어디서 많이 본...");
        dialogueQueue.Enqueue("□□□\n뭉아, 고대어 공부는 잘 돼가니?");
        dialogueQueue.Enqueue("뭉이\n으으으... 하나도 모르겠어요!");
        dialogueQueue.Enqueue("□□□\n후훗, 원래 모든 것을 처음부터 잘 할 수는 없는 법이란다.");
        dialogueQueue.Enqueue("뭉이\n고대어를 왜 배워야 하는 거예요? 그냥 다 같이 약속하고 동물어만 쓰면 안 되나요?");
        dialogueQueue.Enqueue("□□□\n뭉아, 원래 모든 것은 쓸모가 있는 법이란다. 고대어가 아무리 어려워도 언젠가는 유용하게 쓸 날이 올 거야.");
        dialogueQueue.Enqueue("뭉이\n...옛말에 부모님 말 틀린 거 하나 없다더니, 정말이었네.");
        dialogueQueue.Enqueue("뭉이\n그럼 해석 좀 해 볼까?");
        dialogueQueue.Enqueue("뭉이\n'검은 구름은 흑마술로 이루어져 있다.'");
        dialogueQueue.Enqueue("뭉이\n'검은 구름을 무찌르기 위해서는 순수한 힘이 필요하다.'");
        dialogueQueue.Enqueue("뭉이\n'또 구름 마을로 들어가는 대문은 잠겨 있다. 아마 전대 문지기가 검은 구름을 가둘 목적으로 대문을 잠근 듯하다.'");
        dialogueQueue.Enqueue("뭉이\n'때문에 문지기를 이을 자질이 있는 동물을 찾아야 한다.'");
        dialogueQueue.Enqueue("뭉이\n문지기가 없으면 검은 구름과 만날 수도, 쓰러뜨릴 수도 없다는 거야?");
        dialogueQueue.Enqueue("뭉이\n그리고 또 순수한 힘은 대체 뭐야... 완전 산 넘어 산이잖아!");
        dialogueQueue.Enqueue("뭉이\n...");
        dialogueQueue.Enqueue("뭉이\n나도 '...' 말투가 옮은 건가?");
        dialogueQueue.Enqueue("뭉이\n일단 당장 지금의 문제부터 해결하자, 친구들과 합류하는 것을 최우선으로 하는 거야.");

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

        if(dialogueQueue.Count == 15)
        {
            Stop stopScript = _stop.GetComponent<Stop>();

            if (stopScript != null)
            {
                stopScript.StopGame();
                Debug.Log("호시노는 겁나 귀엽다.");
            }
        }

        if (dialogueQueue.Count == 10)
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
    /// Skipping clears the queue and closes without reaching the Count checks, so a skip while
    /// stopped (sixth to tenth line shown, 14 to 10 left) calls DonStopGame here.
    /// </summary>
    public void SkipDialogue()
    {
        // At 15 the sixth line has not been shown and StopGame has not run, so the range starts
        // below it; at 9 or fewer DonStopGame has already run.
        if (dialogueQueue.Count < 15 && dialogueQueue.Count >= 10)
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

    /// <summary>
    /// Hides only the panel; any Stop state is settled by the count checks or by SkipDialogue
    /// before this runs.
    /// </summary>
    void EndDialogue()
    {
        isDialogueActive = false;
        dialogueText.text = "";
        this.gameObject.SetActive(false);
    }
}
