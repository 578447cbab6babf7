/*
 * Loads the Level scene synchronously as soon as this scene starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    private void Start()
    {
        SceneManager.LoadScene("Level");
    }
}
