using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh launch: the game's statics as they stand at launch, empty
// PlayerPrefs, a new scene with its Awake, OnEnable and Start run.
public abstract class GameTest : System.IDisposable
{
    static Dictionary<FieldInfo, object> launchStatics;

    protected GameTest()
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
        Host.Reset();
        foreach (var pair in launchStatics)
        {
            pair.Key.SetValue(null, pair.Value);
        }
        Scene.Build();
        Host.Frame();
    }

    // Unity logs what the game's code throws and plays on; a test fails on it.
    public void Dispose()
    {
        Assert.Empty(Host.Errors);
    }
}
