using System;
using System.IO;
using System.Reflection;
using UnityEngine;

// Loads the game's scene, then performs each click named on the command line (Component.Method,
// as a Unity button's OnClick names it) and prints the move count and the stars after it.
bool savedGame = File.Exists(PlayerPrefs.FilePath);
Console.WriteLine((savedGame ? "Saved game found: " : "First launch, no saved game: ") + PlayerPrefs.FilePath);
GameScene scene = GameScene.Load();
int failed = 0;
foreach (string click in args)
{
    string[] parts = click.Split('.');
    Component component = parts.Length == 2 ? scene.Find(parts[0]) : null;
    MethodInfo method = component?.GetType().GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
    if (method == null)
    {
        Console.WriteLine("No button calls " + click + ": the scene has no such component and method.");
        failed++;
        continue;
    }
    try
    {
        method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
    catch (Exception e)
    {
        Console.WriteLine(click + " failed: " + e);
        failed++;
    }
    GameDataPlayControl data = Singleton<GameDataPlayControl>.Instance;
    Console.WriteLine(string.Format("{0}: moves {1}, stars {2}", click, data.TurnCount, data.EarnStar));
}
Application.Quit();
return failed == 0 ? 0 : 1;
