// Stand-in for the Unity engine's scene loading.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static List<GameObject> objects = new();
    public static string requested;
    public static void LoadScene(string sceneName) => requested = sceneName;
    /// <summary>
    /// Returns void here, unlike Unity, which returns an AsyncOperation.
    /// </summary>
    public static void LoadSceneAsync(string sceneName) => requested = sceneName;
}
