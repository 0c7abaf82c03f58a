// Every test starts on a fresh scene, with the game's static fields as they were at start and its
// own temporary persistentDataPath; the first frame has run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    static readonly Dictionary<FieldInfo, object> start = typeof(Drive).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .ToDictionary(f => f, f => f.GetValue(null));

    protected Scene scene;
    protected string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
    protected string SavePath { get { return dataPath + "/savefile.svv"; } }

    protected GameTest()
    {
        foreach (KeyValuePair<FieldInfo, object> field in start)
        {
            field.Key.SetValue(null, field.Value is Array ? ((Array)field.Value).Clone() : field.Value);
        }
        Host.Reset();
        Application.persistentDataPath = dataPath;
        scene = Scene.Load();
        Host.Frame();
    }

    public void Dispose()
    {
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }
}
