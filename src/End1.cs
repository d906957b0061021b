/*
 * Plays a scripted twenty-line ending conversation, one line per ShowNextDialogue call, with the
 * player's move20 script disabled until it ends. Awake hides the object, so Start first runs when
 * OnStory activates it. Start resets the targets and fills the queue. Each call reads how many
 * lines remain before dequeuing and uses that count to show, hide, recolor or rescale targets, so
 * the counts are tied to the queue order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class End1 : MonoBehaviour
{
    public TextMeshProUGUI dialogueText; // TMP 텍스트 컴포넌트
    private Queue<string> dialogueQueue = new Queue<string>(); // 대사 큐
    private bool isDialogueActive; // 대화 활성화 여부
    [SerializeField] GameObject target1;
    [SerializeField] GameObject target2;
    [SerializeField] GameObject target3;
    [SerializeField] GameObject target4; // 나눔/합침/제거 체크 1
    [SerializeField] GameObject target5; // 하나/둘/셋 연출 체크
    [SerializeField] GameObject targetPlayer; // 플레이어정보 가져옴

    public void Awake()
    {
        this.gameObject.SetActive(false);
    }
    void Start()
    {
        target1.SetActive(true);
        targetPlayer.SetActive(true);
        if (target2) target2.SetActive(false);
        if (target3) target3.SetActive(false);
        if (target4) target4.SetActive(false);
        if (target5) target5.SetActive(false);

        // Movement is turned back on only in EndDialogue, so the player cannot move while lines
        // are advancing.
        var move = targetPlayer.GetComponent<move20>();
        if (move != null)
            move.enabled = false;


        // 대사 큐에 대사 추가
        dialogueQueue.Enqueue("뭉이\n검은 구름, 이제 편히 쉬어...");
        dialogueQueue.Enqueue("뭉이\n이제... 저것만 남았나.");
        dialogueQueue.Enqueue("뭉이\n검은 구름의 체내에 있던 비... 이제 내가 저걸 다 흡수해야 해.");
        dialogueQueue.Enqueue("뭉이\n내가 해낼 수 있을까...?");
        dialogueQueue.Enqueue("뭉이\n...");
        dialogueQueue.Enqueue("뭉이\n부정적인 생각은 집어치워! 친구들과 다른 구름들의 희생을 생각해서라도 물러서면 안 돼!");
        dialogueQueue.Enqueue("뭉이\n하나, 둘, 셋!");
        // Empty entries blank the text box while an effect plays; adding or removing any entry
        // shifts which line each count in ShowNextDialogue lands on.
        dialogueQueue.Enqueue(""); //눈 큰 이미지
        dialogueQueue.Enqueue("뭉이\n으윽!"); // 눈 큰 이미지 사라짐
        dialogueQueue.Enqueue("뭉이\n내 힘으로는… 무리인 건가?");
        dialogueQueue.Enqueue("?\n챗, 날 무찔렀기에 강한 줄 알았더니, 이렇게 약할 줄이야.");
        dialogueQueue.Enqueue("뭉이\n너는!");
        dialogueQueue.Enqueue("빌\n도와주는 건 이번 한 번뿐이다… 어차피 다시 만날 일도 없겠지만.");
        dialogueQueue.Enqueue("뭉이\n...고마워.");
        dialogueQueue.Enqueue("빌\n천만에.");
        dialogueQueue.Enqueue("뭉이\n이야압!!!"); // 검은 구름 커짐
        dialogueQueue.Enqueue(""); // 얘네 커짐
        dialogueQueue.Enqueue("");
        dialogueQueue.Enqueue("");
        dialogueQueue.Enqueue("뭉이\n이제... 무지개다리로 가자.");
        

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

        // cnt is read before Dequeue. With 20 lines queued, cnt 13 falls on the 8th line, the
        // first empty one, and cnt 1 falls on the last line.
        int cnt = dialogueQueue.Count;


        if (cnt == 13) // 공격범위 T0
        {
            target2.SetActive(true);
            target3.SetActive(true);
            target4.SetActive(true);
        }
        else if (cnt == 8) // 세모도형 T0
        {
            target5.SetActive(true);
        }
        else if (cnt == 6) // 세모도형 F0
        {
            target5.SetActive(false);
        }
        else if (cnt == 5) // 공격범위 T1
        {
            SpriteRenderer spriteRenderer = target2.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
            {
                spriteRenderer.color = Color.red; // 공격범위 색 변경
            }
            // The scale is multiplied, not set, so this relies on cnt 5 being reached only once
            // per run.
            target2.transform.localScale *= 2.0f; // 공격범위 커짐
        }
        else if (cnt == 4) // 이미지 연출 T0
        {
            // Counts 4, 3 and 2 fall on the three empty entries after the cnt 5 line, so both
            // objects resize over three clicks before target1 is hidden.
            target1.transform.localScale = Vector3.one * 20f;
            targetPlayer.transform.localScale = Vector3.one * 8f;
        }
        else if (cnt == 3) // 이미지 연출 T1
        {
            target1.transform.localScale = Vector3.one * 10f;
            targetPlayer.transform.localScale = Vector3.one * 9f;
        }
        else if (cnt == 2) // 이미지 연출 F0
        {
            target1.SetActive(false);
            targetPlayer.transform.localScale = Vector3.one * 10f;
        }
        else if (cnt == 1) // 공격범위 F0
        {
            target2.SetActive(false);
            target3.SetActive(false);
            target4.SetActive(false);
        }
        

            string currentDialogue = dialogueQueue.Dequeue();
        dialogueText.text = currentDialogue;
    }

    public void SkipDialogue()
    {
        Debug.Log("스킵 불가");
    }
    public void OnStory()
    {
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Runs on the call after the last line. Start runs only once per component, so a later OnStory
    /// finds an empty queue and ends again on the next call.
    /// </summary>
    void EndDialogue()
    {

        isDialogueActive = false;
        dialogueText.text = "";

        // 이동 스크립트 활성화
        var move = targetPlayer.GetComponent<move20>();
        if (move != null)
            move.enabled = true;

        this.gameObject.SetActive(false);

    }
}
