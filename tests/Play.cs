using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time, each from a fresh start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes as the player would and reads what the player sees.</summary>
public static class Play
{
    /// <summary>A fresh start of the app in that scene, the game's statics as in a new process.</summary>
    public static void Start(string scene, int seed = 1)
    {
        foreach (var type in new[] { typeof(States), typeof(attack) })
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public))
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        UnityEngine.Random.InitState(seed);
        Host.Start(scene);
    }

    /// <summary>Typed commands; what the scripts print meanwhile.</summary>
    public static string Do(params string[] lines)
    {
        var was = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { foreach (var line in lines) Host.Do(line); }
        finally { Console.SetOut(was); }
        return output.ToString();
    }

    public static GameObject Obj(string path) => GameObject.Find(path) ?? Engine.Seek(path);
    public static T Get<T>(string path) => Obj(path).GetComponent<T>();
    public static string Text(string path) => Get<Text>(path).text;
    public static bool Shown(string path) => Obj(path) != null && Obj(path).activeInHierarchy;
    public static string Playing(string path) => Get<Animation>(path).playing;
    public static Animator Hero => Get<Animator>("Player/body/model/hero");
}
