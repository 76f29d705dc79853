/*
 * Drives the game from the console: it registers the scene builders and loads the scene named by
 * the first argument, or GameStartScene. It then reads standard input until it ends, one command a
 * line. Commands advance simulated time, hold an input axis, load a scene, or click, message or
 * print an object found by name, and an unknown scene, command or object is reported instead of
 * acted on.
 */
using System;
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;

// The start: plays Unity's part. It loads a scene, then runs the player's commands from standard
// input, one a line.
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Load(args.Length > 0 ? args[0] : "GameStartScene");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Dropping empty entries lets words be split by several spaces; a blank line gives no
            // words and is skipped.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
            {
                Command(words);
            }
        }
    }

    private static void Command(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // Runs whole frames of 0.02 s, with the count rounded, so "wait 1" advances 50
                // frames and "wait 0.005" none.
                Host.Run(float.Parse(words[1]));
                break;
            case "axis":
                // The value stays held on every later frame until the same axis is set again, as
                // in "axis X 1" and later "axis X 0".
                Input.axes[words[1]] = float.Parse(words[2]);
                break;
            case "load":
                Load(words[1]);
                break;
            case "click":
            case "send":
            case "show":
                // Takes the first object with that exact name, active or not, so with duplicate
                // names the one earliest in the host's list wins.
                var target = Host.Find(words[1]);
                if (target == null)
                {
                    Console.WriteLine("no object " + words[1]);
                }
                else if (words[0] == "click")
                {
                    target.GetComponent<Button>().Click();
                }
                else if (words[0] == "send")
                {
                    target.SendMessage(words[2]);
                }
                else
                {
                    Show(target);
                }
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    private static void Load(string scene)
    {
        if (Host.scenes.ContainsKey(scene))
        {
            // Builds and wakes the scene at once, unlike the game's own scene loads, which wait
            // for the next frame.
            Host.Load(scene);
        }
        else
        {
            Console.WriteLine("unknown scene " + scene);
        }
    }

    private static void Show(GameObject target)
    {
        var line = $"{target.name} active={target.activeInHierarchy} position={target.transform.position} up={target.transform.up}";
        var animator = target.GetComponent<Animator>();
        if (animator != null)
        {
            line += $" triggers=[{string.Join(",", animator.triggers)}] floats=[{string.Join(",", animator.floats)}]";
        }
        var image = target.GetComponent<Image>();
        if (image != null)
        {
            line += " color=" + image.color;
        }
        var camera = target.GetComponent<CinemachineVirtualCamera>();
        if (camera != null)
        {
            // The lens size prints with at most two decimals, so 5 shows as size=5.
            line += $" size={camera.m_Lens.OrthographicSize:0.##} follow={(camera.Follow == null ? "none" : camera.Follow.gameObject.name)}";
        }
        var button = target.GetComponent<Button>();
        if (button != null)
        {
            line += " interactable=" + button.interactable;
        }
        var body = target.GetComponent<Rigidbody2D>();
        if (body != null)
        {
            line += " velocity=" + body.velocity;
        }
        Console.WriteLine(line);
    }
}
