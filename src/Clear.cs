using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Clear : MonoBehaviour
{
    public static Clear Instance_Clear { get; private set; }
    public void Awake()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Time.timeScale is global and survives LoadScene. NextScene leaves it at 0 unless something
    /// in the next scene sets it back, as GameOverUI.Awake does.
    /// </summary>
    public void GameClear()
    {

        this.gameObject.SetActive(true);
        // 게임 일시 정지
        Time.timeScale = 0f;
    }

    public void NextScene()
    {

        // 현재 씬 인덱스 가져오기
        int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;

        // 현재 씬 인덱스가 빌드 설정의 마지막 인덱스가 아닐 경우
        if (currentSceneIndex < SceneManager.sceneCountInBuildSettings - 1)
        {
            // 다음 씬 로드
            SceneManager.LoadScene(currentSceneIndex + 1);
        }
        else
        {
            Debug.Log("마지막 씬입니다.");
        }
    }
}
