/*
 * Game-over panel that hides itself on load and pauses the game by setting Time.timeScale to 0
 * when shown. It also toggles a separate Stop panel for pausing and resuming.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverUI : MonoBehaviour
{
    public static GameOverUI Instance { get; private set; }

    [SerializeField] private GameObject _stop;
    [SerializeField] private GameObject _donstop;

    private void Awake()
    {
        // Time.timeScale is global and survives scene loads, so resetting it here lets a scene
        // reloaded by Restart run after OnGameOver paused it.
        Time.timeScale = 1;
        Instance = this;
        this.gameObject.SetActive(false);
    }

    public void OnGameOver()
    {
        this.gameObject.SetActive(true);
        // 게임 일시 정지
        Time.timeScale = 0f;
    }

    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void Quit()
    {
        Debug.Log("종료");
        Application.Quit();
    }

    public void GameStop()
    {
        Stop sceneObject = _stop.GetComponent<Stop>();
        if (sceneObject != null)
        {
            sceneObject.StopGame();

            Debug.Log("이 글이 보이신다고요? 어라? 그러면 안 되는데...");
            // 게임 일시 정지
            Time.timeScale = 0f;
        }
    }

    public void DonGameStop()
    {
        Stop sceneObject = _donstop.GetComponent<Stop>();
        if (sceneObject != null)
        {
            sceneObject.DonStopGame();

            // 게임 재개
            Time.timeScale = 1f;
        }
    }
}
