using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Starts the game afresh, with an empty save folder, as player/ does; the helpers act as a player
// would through the scenes and the frame loop.
public abstract class Play
{
    protected Play()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Time.timeScale = 1;
        Engine.quit = false;
        foreach (KeyCode key in Enum.GetValues<KeyCode>())
        {
            Engine.Release(key);
        }
        Scenes.Start();
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    protected static void Click(string name) => Find(name).GetComponent<Button>().onClick();

    protected static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    protected static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    protected static void Steer(KeyCode key, int frames)
    {
        Engine.Hold(key);
        Run(frames);
        Engine.Release(key);
    }

    // Runs until done, at most a given number of frames; with dodge, each runner jumps the
    // obstacles on its lane.
    protected static void RunUntil(Func<bool> done, bool dodge = false, int most = 30000)
    {
        for (int i = 0; i < most && !done(); i++)
        {
            if (dodge)
            {
                Jump("Player", KeyCode.W);
                Jump("Player2", KeyCode.UpArrow);
            }
            Engine.Frame();
        }
        if (!done())
        {
            throw new TimeoutException();
        }
    }

    protected static float Speed(string runner) =>
        Find(runner).GetComponent<PlayerController>()?.playerSpeed ?? Find(runner).GetComponent<PlayerControllerP2>()?.playerSpeed ?? 0;

    // Presses the jump key when an obstacle on the runner's lane is less than 0.6 s ahead.
    static void Jump(string runner, KeyCode key)
    {
        GameObject found = Find(runner);
        if (found != null && Engine.objects.Any(o => o.tag == "Obstacle" && o.activeInHierarchy && Ahead(found.transform.position, o.transform.position, Speed(runner))))
        {
            Engine.Press(key);
        }
    }

    static bool Ahead(Vector3 runner, Vector3 obstacle, float speed) =>
        Math.Abs(obstacle.x - runner.x) < 1 && obstacle.z > runner.z && obstacle.z - runner.z < 0.6f * speed;
}
