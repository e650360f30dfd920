// Stand-in for the Unity engine, which can't run here: the scene's name, set by the host.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name { get; internal set; }
}

public class SceneManager
{
    public static string activeSceneName = "Level";

    public static Scene GetActiveScene() => new() { name = activeSceneName };
}
