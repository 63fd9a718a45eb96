// Stand-in for Unity's SceneManager: LoadScene goes through UnityHost.LoadScene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            UnityHost.LoadScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene(UnityHost.ActiveScene);
        }
    }
}
