// Stand-in for the Unity engine: values, input, time, logging, randomness and stored settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
}

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static Vector2 up => new Vector2(0, 1);
    public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
}

public struct Quaternion(float x, float y, float z, float w)
{
    public float x = x, y = y, z = z, w = w;
    public float this[int i] => i switch { 0 => x, 1 => y, 2 => z, _ => w };
}

public enum KeyCode { Space }

public static class Input
{
    internal static KeyCode[] pressed = { };
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
}

/// <summary>
/// deltaTime is fixed at 0.02 in this stub, unlike Unity, where it is the measured time of the last
/// frame.
/// </summary>
public static class Time { public static float deltaTime => 0.02f; }

public static class Debug { public static void Log(object message) => Console.Error.WriteLine(message); }

public static class Random
{
    static System.Random random = new();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public class ContextMenuAttribute : Attribute { public ContextMenuAttribute(string name) { } }

public static class PlayerPrefs
{
    /// <summary>
    /// Prefs live here in a text file of key=value lines, read once and written only by Save.
    /// </summary>
    const string path = "playerprefs.txt";
    internal static Dictionary<string, int> values;
    static Dictionary<string, int> prefs => values ??= File.Exists(path)
        ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new();

    public static bool HasKey(string key) => prefs.ContainsKey(key);
    public static int GetInt(string key) => prefs.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => prefs[key] = value;
    public static void Save() => File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
}
