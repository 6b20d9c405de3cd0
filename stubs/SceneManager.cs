// Stand-in for Unity's scene manager, not Unity itself: it loads the scenes the example registers.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
}
