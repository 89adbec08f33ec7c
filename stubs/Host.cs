// The host program standing in for the Unity player: it loads scene "splash", then steps frames of
// 1/60 s and delivers input as typed commands from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static double fixedTime;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Do(line);
    }

    /// <summary>Clears what an earlier start left and loads the first scene.</summary>
    public static void Start()
    {
        foreach (GameObject g in GameObject.roots.ToList()) UnityEngine.Object.Destroy(g);
        SdkMgr.instance = new SdkMgr();
        SdkMgr.videoReady = true;
        Time.timeScale = 1;
        fixedTime = 0;
        SceneManager.LoadScene("splash");
        SceneManager.LoadPending();
    }

    /// <summary>One command: wait S, click NAME, swipe DY, focus off|on, show.</summary>
    public static void Do(string line)
    {
        string[] word = line.Trim().Split(' ', 2);
        string arg = word.Length > 1 ? word[1].Trim() : "";
        try
        {
            switch (word[0])
            {
                case "wait":
                    for (int i = (int)Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) * 60); i > 0; i--) Frame();
                    break;
                case "click":
                    Button button = Live().SelectMany(g => g.components.OfType<Button>()).LastOrDefault(b => b.name == arg);
                    if (button == null) Console.WriteLine("no active button " + arg);
                    else button.onClick.Invoke();
                    break;
                case "swipe":
                    Input.mousePosition = Vector3.zero;
                    Input.down = true;
                    Frame();
                    Input.mousePosition = new Vector3(0, float.Parse(arg, CultureInfo.InvariantCulture), 0);
                    Input.up = true;
                    Frame();
                    break;
                case "focus":
                    // Resuming sends only OnApplicationFocus(true); Unity also sends
                    // OnApplicationPause(false) when the player resumes.
                    if (arg == "off") Send("OnApplicationPause", true);
                    Send("OnApplicationFocus", arg == "on");
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
    }

    /// <summary>One frame: Start, FixedUpdate every 0.02 s of scaled time, Update, coroutines, LateUpdate.</summary>
    public static void Frame()
    {
        // Every frame lasts exactly 1/60 s times timeScale, unlike Unity, where deltaTime follows
        // real frame time.
        Time.deltaTime = Time.timeScale / 60f;
        // The list is taken once, so a behaviour created by another's Start gets FixedUpdate and
        // Update this frame before its own Start; Unity runs Start first.
        foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
        {
            b.started = true;
            b.Send("Start");
        }
        for (fixedTime += Time.deltaTime; fixedTime >= 0.02; fixedTime -= 0.02) Send("FixedUpdate");
        Send("Update");
        foreach (MonoBehaviour b in Behaviours()) b.RunRoutines();
        Send("LateUpdate");
        Input.down = Input.up = false;
        SceneManager.LoadPending();
    }

    static IEnumerable<GameObject> Live() => GameObject.roots.ToList().SelectMany(r => r.Subtree(false));

    static List<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

    static void Send(string message, object arg = null)
    {
        foreach (MonoBehaviour b in Behaviours())
            if (!b.gameObject.destroyed && b.gameObject.activeInHierarchy) b.Send(message, arg);
    }

    /// <summary>Prints each active Text, each active Image filled below 1, and the active buttons.</summary>
    static void Show()
    {
        List<string> buttons = new List<string>();
        foreach (GameObject g in Live())
        {
            string path = g.name;
            for (Transform t = g.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
            foreach (Component c in g.components)
            {
                if (c is Text text) Console.WriteLine(path + ": " + text.text);
                if (c is Image image && image.fillAmount < 1) Console.WriteLine(path + " fill=" + image.fillAmount.ToString(CultureInfo.InvariantCulture));
                if (c is Button) buttons.Add(g.name);
            }
        }
        Console.WriteLine("buttons: " + string.Join(" ", buttons));
    }
}
