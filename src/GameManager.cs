/*
 * Runs one play session. It spawns the player prefab at a random point and moves it back to a
 * random point whenever PlayerController sets its died flag. It opens the exit menu on Escape.
 * Once the Prism reports activation, it fades a white overlay in and then loads the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public bool gameFinished;
    [SerializeField] Prism prism;
    [SerializeField] Image whiteScreen;
    [SerializeField] float fadeSpeed;
    [SerializeField] GameObject exitMenu;
    [SerializeField] GameObject player;
    private GameObject _player;
    private PlayerController playerController;
    private const int cSpawnPoints = 3;

    Vector3[] spawnPoints = new Vector3[]
    {
        new Vector3(0f, 25f, 0f),
        new Vector3(-181f, 65f, 133f),
        new Vector3(118f, 52f, 344f),
        new Vector3(184f, 130f, 142f)
    };

    private float alpha;
    private bool loading;

    private void Start()
    {
        gameFinished = false;
        // Integer Random.Range excludes the upper bound, so the index is 0, 1 or 2.
        int spawnIndex = Random.Range(0, cSpawnPoints);
        _player = Instantiate(player, spawnPoints[spawnIndex], Quaternion.identity);
        playerController = _player.GetComponent<PlayerController>();
        playerController.died = false;
    }

    private void Update()
    {
        if (prism.isActivated)
        {
            // Nothing clears this during the scene, so the fade continues once started.
            gameFinished = true;
        }

        if (gameFinished)
        {
            if (alpha < 1f)
            {
                // Alpha grows by fadeSpeed per second; with a fadeSpeed of 0.5 the overlay becomes
                // opaque after about two seconds.
                alpha += (fadeSpeed * Time.deltaTime);
                whiteScreen.color = new Color(whiteScreen.color.r, whiteScreen.color.g, whiteScreen.color.b, alpha);
            }

            if (alpha >= 1 && !loading)
            {
                // The flag is set first so the async load starts only once while alpha stays at or
                // above 1 in later frames.
                loading = true;
                SceneManager.LoadSceneAsync("Start Menu");
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            exitMenu.SetActive(true);

        }

        if (playerController.died)
        {
            int spawnIndex = Random.Range(0, cSpawnPoints);
            // Moves the existing instance instead of creating a new one, then clears the flag so
            // each death causes one respawn.
            _player.transform.position = spawnPoints[spawnIndex];
            playerController.died = false;
        }
    }
}
