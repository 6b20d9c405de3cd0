using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty PlayerPrefs, loads a scene through the example's scene code and drives it
/// with the example's commands; what the game prints is kept in output.
/// </summary>
public abstract class PlayTest
{
    /// <summary>
    /// A promo server on this machine: "s.txt", "e.txt" and "ftp.txt" name the image "p.png" (2x3) and a
    /// link, "lost.txt" a missing image and "text.txt" an image that is text; anything else is not found.
    /// </summary>
    protected static readonly string Server = Serve();

    protected readonly StringWriter output = new StringWriter();

    protected PlayTest()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        // A closed port on this machine, so the promo fetch fails at once unless a test sets a file.
        Constant.SPLASH_URL = Constant.EXIT_URL = "http://127.0.0.1:9/";
        Constant.is_InterstitalShow = Constant.is_RewardShow = false;
        GameState.gamescreen = GameState.GameScreen.Arcade;
        MNPopup.current = null;
        Scenes.Register();
    }

    protected static void Open(string scene, int over = 0)
    {
        PlayerPrefs.SetInt("Over", over);
        Application.LoadLevel(scene);
    }

    /// <summary>
    /// Shows a Menu screen as a caller sets it: one frame to start the scene, the id, two frames.
    /// </summary>
    protected static void ShowScreen(int screen)
    {
        Run("wait 0.02");
        Constant.GameScreen = screen;
        Run("wait 0.04");
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    protected int Count(string said) => output.ToString().Split('\n').Count(line => line.Contains(said));

    protected string Last(string said) => output.ToString().Split('\n').Last(line => line.Contains(said));

    static string Serve()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        Dictionary<string, byte[]> files = new Dictionary<string, byte[]>
        {
            ["/s.txt"] = Encoding.UTF8.GetBytes(address + "p.png&https://promo.test/splash"),
            ["/e.txt"] = Encoding.UTF8.GetBytes(address + "p.png&https://promo.test/exit"),
            ["/ftp.txt"] = Encoding.UTF8.GetBytes(address + "p.png&ftp://promo.test/file"),
            ["/lost.txt"] = Encoding.UTF8.GetBytes(address + "lost.png&https://promo.test/link"),
            ["/text.txt"] = Encoding.UTF8.GetBytes(address + "s.txt&https://promo.test/link"),
            ["/p.png"] = new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 2, 0, 0, 0, 3 },
        };
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(address);
        listener.Start();
        Task.Run(() =>
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                if (files.TryGetValue(context.Request.Url.AbsolutePath, out byte[] body))
                {
                    context.Response.OutputStream.Write(body);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        });
        return address;
    }
}
