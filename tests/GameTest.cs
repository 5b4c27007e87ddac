using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh launch: the game's statics as they stand at launch, empty
// PlayerPrefs, a new scene with its Awake, OnEnable and Start run.
public abstract class GameTest : System.IDisposable
{
    static Dictionary<FieldInfo, object> launchStatics;

    protected GameTest()
    {
        Launch(false);
    }

    // A relaunch keeps what the earlier launches saved.
    protected static void Launch(bool relaunch)
    {
        var fields = typeof(GameControer).Assembly.GetTypes()
            .Where(t => !t.IsGenericTypeDefinition)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly);
        if (launchStatics == null)
        {
            launchStatics = fields.ToDictionary(f => f, f => f.GetValue(null));
        }
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Host.Reset(relaunch);
        foreach (var pair in launchStatics)
        {
            pair.Key.SetValue(null, pair.Value);
        }
        Scene.Build();
        Host.Frame();
    }

    // A device whose dates read day first; the game's saved times stay month first.
    protected static void DayFirst()
    {
        CultureInfo.CurrentCulture = new CultureInfo("en-GB");
    }

    // A tap on a button, then the frames its tweens and delays need.
    protected static void Tap(string path)
    {
        Scene.Click(path);
        Host.Run(1f);
    }

    protected static bool Shown(string path)
    {
        return GameObject.Find(path) != null;
    }

    // The name of the sprite an Image at a path shows, null when it has none.
    protected static string Picture(string path)
    {
        return GameObject.Find(path).GetComponent<Image>().sprite?.name;
    }

    // A basket through the hoop in play after touching its Board or Rim (null: a swish); at a
    // speed of 50 or more it counts as a high shot. Then the hoops swap.
    protected static void Basket(string touched = null, float speed = 0)
    {
        GameObject hoop = Scene.ActiveHoop();
        if (touched != null)
        {
            Scene.Hit(Scene.Part(hoop, touched));
            Host.Frame();
        }
        Scene.Ball().GetComponent<Rigidbody>().velocity = new Vector3(0, -speed, 0);
        Scene.Pass(hoop);
        Host.Run(1.1f);
    }

    // Unity logs what the game's code throws and plays on; a test fails on it.
    public void Dispose()
    {
        Assert.Empty(Host.Errors);
    }
}
