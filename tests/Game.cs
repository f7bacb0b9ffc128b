using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's scenes, each test as a new player.</summary>
static class Game
{
    public static string Start()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        // A fresh start of the program: the last test's scene is gone and no manager is made yet.
        foreach (var t in Object.FindObjectsOfType<Transform>())
            Object.Destroy(t.root.gameObject);
        CarManager.Instance = null;
        PlayerManager.Instance = null;
        SetManager.Instance = null;
        MapManager.Instance = null;
        GameMgr.Instance = null;
        ResManager.Instance = null;
        return Program.Boot();
    }

    /// <summary>Runs the commands and returns all they printed.</summary>
    public static string Do(params string[] commands)
    {
        return string.Concat(commands.Select(Program.Do));
    }

    /// <summary>Garage, car select, map select, map, play: the race has begun.</summary>
    public static string Race(int map = 0)
    {
        return Do("btnPlay", "btnNext", "btnMap" + map, "btnPlay", "wait 1");
    }

    /// <summary>The value a text shows on the last screen printed.</summary>
    public static string Text(string screen, string name)
    {
        var found = Regex.Match(Last(screen), " " + name + "=([^ \n]*)");
        return found.Success ? found.Groups[1].Value : null;
    }

    public static int Number(string screen, string name)
    {
        return int.Parse(Text(screen, name));
    }

    /// <summary>The panel line of a view on the last screen printed, or null when hidden.</summary>
    public static string Panel(string screen, string view)
    {
        return Last(screen).Split('\n').FirstOrDefault(l => l.StartsWith(view + ":"));
    }

    static string Last(string screen)
    {
        return screen.Substring(screen.LastIndexOf("scene "));
    }

    public static CarControllerV3 PlayerCar
    {
        get { return Object.FindObjectsOfType<CarControllerV3>().Single(); }
    }
}
