/*
 * Runs a repeating attack cycle. Every five seconds it flashes a warning for one second, then
 * toggles a target object and switches the boss between normal and slow speed. While the target is
 * up, any player movement seen in Update pushes the boss to fast speed. OnStart activates the
 * object and starts the loop; OffStart deactivates it, which stops the loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WarningCycleController : MonoBehaviour
{
    [SerializeField] public GameObject warningObject;
    [SerializeField] public GameObject targetObject;
    [SerializeField] private GameObject bossObject;
    [SerializeField] private GameObject playerObject;

    BossController boss;
    PlayerController player;

    bool isTargetActive = false;
    bool canDetectMovement = false;
    private bool isCycleRunning = true;

    public void OnStart()
    {
        gameObject.SetActive(true);
        isCycleRunning = true;
        StartCoroutine(ToggleRoutine());
    }

    public void OffStart()
    {
        gameObject.SetActive(false);
        // Deactivating stops the running coroutine right away; OnStart sets the flag again.
        isCycleRunning = false;
    }

    void Start()
    {
        boss = bossObject.GetComponent<BossController>();
        player = playerObject.GetComponent<PlayerController>();
        gameObject.SetActive(false);
    }

    IEnumerator ToggleRoutine()
    {
        while (isCycleRunning)
        {
            yield return new WaitForSeconds(4f); //공격하기 전 시간
            warningObject.SetActive(true);

            yield return new WaitForSeconds(1f); //공격 시간

            // The target alternates each cycle: the first cycle turns it on (false to true), and
            // the next turns it off.
            isTargetActive = !isTargetActive; // 1초 후에 타겟 켜기
            targetObject.SetActive(isTargetActive);

            warningObject.SetActive(false);

            if (isTargetActive)
            {
                boss.SetSpeed(BossSpeed.Normal);
                canDetectMovement = true;
            }
            else
            {
                boss.SetSpeed(BossSpeed.Slow);
                canDetectMovement = false;
            }
        }
    }

    void Update()
    {
        if (canDetectMovement && player.IsMoving())
        {
            // This is set every frame the player moves. It holds until the next cycle's end resets
            // the boss to normal or slow.
            boss.SetSpeed(BossSpeed.Fast);
        }
    }
}
