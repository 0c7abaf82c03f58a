// Every test starts on a fresh scene, with the game's static fields as they were at start and its
// own temporary persistentDataPath; the first frame has run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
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

    // The same scene loaded anew, as on the game's next start: statics and save file stay.
    protected void Restart()
    {
        Host.Reset();
        scene = Scene.Load();
        Host.Frame();
    }

    protected GameObject Truck { get { return GameObject.FindWithTag("PlayerVehicle"); } }
    protected string Label(string name) { return scene.Get<Text>(name).text; }
    protected bool Active(string name) { return scene[name].activeInHierarchy; }
    protected string Saved { get { return File.ReadAllText(SavePath); } }

    protected void Press(params string[] buttons)
    {
        foreach (string button in buttons) scene.Press(button);
    }

    // What physics reports: the truck meets the first trigger with that tag.
    protected void Touch(string message, string tag)
    {
        Truck.SendMessage(message, GameObject.FindWithTag(tag).GetComponent<Collider>());
    }

    // Play, level n, the Semi: the truck stands free with Bags on its bed.
    protected void StartLevel(int n)
    {
        Press("PlayButton", "Button" + n, "SemiButton");
        Host.Frame();
    }

    protected void LoadBoxes(int count)
    {
        GameObject[] boxes = GameObject.FindGameObjectsWithTag("SingleBagTag");
        for (int i = 0; i < count; i++) boxes[i].SendMessage("OnTriggerEnter", scene.Get<Collider>("TruckBed"));
    }

    public void Dispose()
    {
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }
}
