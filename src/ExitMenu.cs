/*
 * Pause dialog opened by GameManager on Escape. No hides it and relocks the cursor, and Yes quits
 * the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ExitMenu : MonoBehaviour
{
    [SerializeField] private Button yesButton, noButton;

    private void Awake()
    {
        // Listeners are wired in Awake because Start hides the object straight after. Start runs
        // only once, so later reactivation leaves the dialog visible.
        noButton.onClick.AddListener(() => CloseMenu());
        yesButton.onClick.AddListener(() => CloseGame());
    }

    private void Start()
    {
        gameObject.SetActive(false);
    }

    private void CloseMenu()
    {
        gameObject.SetActive(false);
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    private void CloseGame()
    {
        Application.Quit();
    }

}
