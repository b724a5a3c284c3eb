// The host program: starts the game at the main menu, then reads one typed command a line until
// the input ends or the game quits (README.md lists the commands).
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        string line;
        // Engine.quit is checked before each read, so once a command calls Application.Quit the
        // loop stops without reading further input. The end of input also stops it.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // Splitting into at most two parts keeps everything after the first word together, so
            // a name that contains spaces arrives whole. A blank or all-space line gives no words
            // and is skipped.
            string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (words.Length > 0)
            {
                Command(words[0], words.Length > 1 ? words[1] : "");
            }
        }
    }

    static void Command(string command, string name)
    {
        switch (command)
        {
            case "show":
                Show();
                break;
            case "wait":
                // On a bad number, TryParse leaves frames at 0, so after the message the loop
                // below runs no frames.
                if (!int.TryParse(name, out int frames))
                {
                    Console.WriteLine("wait takes a number of frames");
                }
                // Each pass is one Engine.Frame of 1/60 s game time, so "wait 60" advances one
                // second at timeScale 1.
                for (int i = 0; i < frames; i++)
                {
                    Engine.Frame();
                }
                break;
            case "press":
            case "hold":
            case "release":
                // Enum.TryParse also accepts a number such as "99" and returns it as a KeyCode
                // with no name; IsDefined turns those away. Names must match case, so "w" is
                // refused.
                if (!Enum.TryParse(name, out KeyCode key) || !Enum.IsDefined(key))
                {
                    Console.WriteLine("no such key: " + name);
                }
                else if (command == "press")
                {
                    Engine.Press(key);
                }
                else if (command == "hold")
                {
                    Engine.Hold(key);
                }
                else
                {
                    Engine.Release(key);
                }
                break;
            case "click":
            case "hover":
            case "leave":
                // GameObject.Find only sees active objects, so a button under a hidden panel
                // counts as missing. A chosen handler that is null makes the command do nothing.
                Button button = GameObject.Find(name)?.GetComponent<Button>();
                if (button == null)
                {
                    Console.WriteLine("no such button: " + name);
                }
                else
                {
                    (command == "click" ? button.onClick : command == "hover" ? button.onPointerEnter : button.onPointerExit)?.Invoke();
                }
                break;
            case "select":
                GameObject selected = GameObject.Find(name);
                if (selected == null)
                {
                    Console.WriteLine("no such object: " + name);
                }
                else
                {
                    // Calls OnDrawGizmosSelected on every script of the object that defines it, as
                    // selecting the object in the editor would. If no script defines it, nothing
                    // is printed.
                    Engine.Send(selected, "OnDrawGizmosSelected");
                }
                break;
            default:
                Console.WriteLine("unknown command: " + command);
                break;
        }
    }

    // The scene and its skybox, then each active object: position, turn about y, text, texture.
    static void Show()
    {
        // With no skybox set, the name after "skybox" is left empty.
        Console.WriteLine($"{SceneManager.GetActiveScene().name}, skybox {RenderSettings.skybox?.name}");
        // Engine.objects is in creation order and includes children, so a tile's coins follow the
        // tile. Inactive objects, and those under an inactive parent, are left out.
        foreach (GameObject gameObject in Engine.objects)
        {
            if (gameObject.activeInHierarchy)
            {
                string line = $"  {gameObject.name} {gameObject.transform.position} y {gameObject.transform.rotation.eulerAngles.y:F0}";
                Text text = gameObject.GetComponent<Text>();
                Renderer renderer = gameObject.GetComponent<Renderer>();
                if (text != null)
                {
                    // Line breaks in the text become " | " so each object stays on one output
                    // line.
                    line += $" \"{text.text.Replace("\n", " | ")}\"";
                }
                if (renderer != null)
                {
                    // Prints the texture of the material the renderer wears, so a skin change
                    // shows up as a new texture name.
                    line += " wears " + renderer.material.GetTexture("_MainTex")?.name;
                }
                Console.WriteLine(line);
            }
        }
    }
}
