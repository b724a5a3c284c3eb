// Stand-in for Unity's scene manager (not the engine): scenes are those of Engine.scenes, in build
// order; a load asked for during a frame happens at the start of the next.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

        public static void LoadScene(string sceneName) => LoadScene(Engine.scenes.FindIndex(scene => scene.name == sceneName));

        public static Scene GetActiveScene() => new Scene { name = Engine.scenes[Engine.activeScene].name };
    }
}
