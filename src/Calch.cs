/*
 * Handles this object's 2D contacts: touching a Danger-tagged object, by collision or trigger,
 * calls the game-over handler, and colliding with a Clear-tagged object loads the next scene in
 * build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Calch : MonoBehaviour
{
    [SerializeField] private GameObject _clear;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Danger"))
        {
            GameOverUI.Instance.OnGameOver();
        }
        if (collision.gameObject.CompareTag("Clear"))
        {
            Debug.Log("충돌한 태그: " + collision.gameObject.tag);
            int currentSceneIndex = SceneManager.GetActiveScene().buildIndex;
            int nextSceneIndex = currentSceneIndex + 1;
            // With 4 scenes in the build, index 2 loads index 3, but from index 3 the result 4
            // fails this check and only a log line is written.
            if (nextSceneIndex < SceneManager.sceneCountInBuildSettings)
            {
                SceneManager.LoadScene(nextSceneIndex);
            }
            else
            {
                Debug.Log("마지막 씬입니다.");
            }
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Danger"))
        {
            GameOverUI.Instance.OnGameOver();
        }
    }
}
