/*
 * Start menu that unlocks the cursor and fades the two button labels in. Only after that do the
 * buttons start working, loading the Loading scene or quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    [SerializeField] private Button startButton;
    [SerializeField] private Button exitButton;
    [SerializeField] private Text startText;
    [SerializeField] private Text exitText;
    [SerializeField] float fadeSpeed;
    private float alpha;
    private bool listening;

    private void Start()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    private void Update()
    {
        if (alpha < 1f)
        {
            // Both labels share one alpha that starts at 0 and rises by fadeSpeed per second, so a
            // fadeSpeed of 1 reaches full opacity in about a second.
            alpha += (fadeSpeed * Time.deltaTime);
            startText.color = new Color(startText.color.r, startText.color.g, startText.color.b, alpha);
            exitText.color = new Color(exitText.color.r, exitText.color.g, exitText.color.b, alpha);
        }

        if (alpha >= 0.5 && !listening)
        {
            // Listeners are attached once, when alpha first reaches 0.5, so clicks before the
            // labels are half visible do nothing.
            listening = true;
            startButton.onClick.AddListener(() => StartLevel("Loading"));
            exitButton.onClick.AddListener(() => ExitGame());
        }
    }

    private void StartLevel(string _scene)
    {
        SceneManager.LoadScene(_scene);
    }

    private void ExitGame()
    {
        Application.Quit();
    }
}
