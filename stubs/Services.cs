// Stand-in for the Unity engine's services, not Unity itself: time, input, PlayerPrefs, scene loading,
// logging, random numbers and WWW, as the game's scripts use them.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine;

public static class Time
{
    public static float deltaTime { get; internal set; }

    public static float time { get; internal set; }

    /// <summary>
    /// The frame steps added up, so a timed round runs in no real time.
    /// </summary>
    public static float realtimeSinceStartup { get; internal set; }
}

public enum KeyCode
{
    None,
    Escape,
    Space,
    Return
}

public static class Input
{
    public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == Player.key;
}

/// <summary>
/// Saved ints, kept as key=value lines in playerprefs.txt in the working folder, read at first use and
/// written on each change.
/// </summary>
public static class PlayerPrefs
{
    const string FileName = "playerprefs.txt";
    static Dictionary<string, int> values;

    static Dictionary<string, int> Values => values ??= File.Exists(FileName)
        ? File.ReadAllLines(FileName).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => int.Parse(p[1]))
        : new Dictionary<string, int>();

    public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

    public static void SetInt(string key, int value)
    {
        Values[key] = value;
        Save();
    }

    public static void DeleteAll()
    {
        Values.Clear();
        Save();
    }

    static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
}

public static class Application
{
    /// <summary>
    /// Loads a registered scene at the end of the frame (at once outside a frame); an unknown name is
    /// logged once and changes nothing.
    /// </summary>
    public static void LoadLevel(string name)
    {
        if (!Player.scenes.ContainsKey(name))
        {
            if (Player.missing.Add(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            }
        }
        else if (Player.inFrame)
        {
            Player.pending = name;
        }
        else
        {
            Player.Load(name);
        }
    }

    /// <summary>
    /// There is no browser here: the address is printed.
    /// </summary>
    public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);

    public static void LogError(object message) => Console.WriteLine("Error: " + message);
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

/// <summary>
/// A real HTTP GET, done (blocking) when constructed; error is set when it fails.
/// </summary>
public class WWW : IDisposable
{
    static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
    public readonly string error;
    public readonly byte[] bytes = new byte[0];

    public WWW(string url)
    {
        try
        {
            HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
            bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
            {
                error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
        }
        catch (Exception e)
        {
            error = e.Message;
        }
    }

    public string text => Encoding.UTF8.GetString(bytes);

    /// <summary>
    /// Width and height from a PNG's header; other data gives an empty texture.
    /// </summary>
    public Texture2D texture => bytes.Length >= 24 && Encoding.ASCII.GetString(bytes, 1, 3) == "PNG"
        ? new Texture2D(BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20)))
        : new Texture2D(0, 0);

    public void Dispose()
    {
    }
}
