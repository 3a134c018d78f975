/*
 * Main passes each line of standard input to Run until input ends. Key, point, click and
 * rightclick set input on the stub engine and then step exactly one frame. Wait steps its own
 * frames, while screen, blank lines, unknown commands and a missing object step none. The
 * constructor must register the scenes before LoadScene, because the load happens at the end of
 * the Step it makes. After that Step, scene 0's objects exist, but their Awake and Start wait for
 * the next frame.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part: loads scene 0, steps frames of 1/50 s and turns typed commands
/// into input, one a line ('#' starts a comment):
/// wait SECONDS, key KEYCODE, point NAME, click NAME, rightclick, screen.
/// A NAME may be a path such as Wool/HotSpot/Marker/Take.
/// </summary>
public class Host
{
    private readonly TextWriter output;

    public Host(TextWriter output)
    {
        this.output = output;
        Scenes.Register();
        Time.deltaTime = 0.02f;
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        EngineHost.Step();
    }

    public static void Main()
    {
        Host host = new Host(System.Console.Out);
        string line;
        while ((line = System.Console.ReadLine()) != null)
            host.Run(line);
    }

    public void Run(string line)
    {
        // Everything after the first '#' is dropped, and the rest splits at the first space only.
        // A NAME can therefore hold spaces, as in 'click Main Camera'.
        string[] words = line.Split('#')[0].Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "":
                return;
            case "wait":
                // Seconds become whole frames: wait 1 gives 1 / 0.02 = 50 steps. Wait 0.01 gives
                // 0.5, which Math.Round takes to the even 0, so no frame passes.
                int frames = (int)System.Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / Time.deltaTime);
                for (int i = 0; i < frames; i++)
                    EngineHost.Step();
                return;
            case "key":
                Input.PressKey(System.Enum.Parse<KeyCode>(argument));
                break;
            case "point":
            case "click":
                GameObject target = Find(argument);
                if (target == null)
                {
                    output.WriteLine("no object " + argument);
                    return;
                }
                Vector3 position = target.transform.position;
                // In these scenes the screen's x and y are the world's, so the object's world
                // position serves as the pointer position.
                Input.mousePosition = new Vector3(position.x, position.y, 0);
                if (words[0] == "click")
                {
                    Input.PressMouseButton(0);
                    // Only UI graphics such as Text and Image are handed to the event system.
                    // Other objects are left to the engine's raycast from the camera.
                    if (target.GetComponent<Graphic>() != null)
                        EngineHost.uiUnderPointer = target;
                }
                break;
            case "rightclick":
                Input.PressMouseButton(1);
                break;
            case "screen":
                Screen();
                return;
            default:
                output.WriteLine("unknown command: " + line);
                return;
        }
        // Each command that reaches this line takes one frame, and that frame sees the input just
        // set.
        EngineHost.Step();
    }

    /// <summary>
    /// An object whose path ends with name, an active one first.
    /// </summary>
    public static GameObject Find(string name)
    {
        // The leading '/' makes the name match whole path segments: 'Marker/Take' matches
        // Wool/HotSpot/Marker/Take, but 'ake' matches nothing. OrderBy is stable, so inactive
        // matches sort last and ties keep creation order. The result is null when nothing matches.
        return EngineHost.SceneObjects.Where(o => ("/" + PathOf(o)).EndsWith("/" + name)).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
    }

    private static string PathOf(GameObject gameObject)
    {
        Transform parent = gameObject.transform.parent;
        return parent == null ? gameObject.name : PathOf(parent.gameObject) + "/" + gameObject.name;
    }

    /// <summary>
    /// What a player would see now.
    /// </summary>
    private void Screen()
    {
        // Objects are listed in creation order, and one object can print a line for each kind of
        // component it has.
        foreach (GameObject gameObject in EngineHost.SceneObjects.Where(o => o.activeInHierarchy))
        {
            string path = PathOf(gameObject);
            Text text = gameObject.GetComponent<Text>();
            if (text != null && !string.IsNullOrEmpty(text.text))
                output.WriteLine(path + ": \"" + text.text.Replace("\n", "\\n") + "\" " + text.color);
            Image image = gameObject.GetComponent<Image>();
            if (image != null && image.sprite != null)
                output.WriteLine(path + ": image " + image.sprite.texture.name);
            Light light = gameObject.GetComponent<Light>();
            if (light != null)
                output.WriteLine(path + ": light " + light.intensity.ToString("F2", CultureInfo.InvariantCulture));
            LineRenderer bar = gameObject.GetComponent<LineRenderer>();
            Renderer renderer = gameObject.GetComponent<Renderer>();
            // The else keeps an object with a bar from also getting a shown or hidden line.
            if (bar != null)
                output.WriteLine(path + ": bar to " + bar.GetPosition(1) + " " + bar.startColor);
            else if (renderer != null)
                output.WriteLine(path + ": " + (renderer.enabled ? "shown" : "hidden"));
            FadeController fader = gameObject.GetComponent<FadeController>();
            if (fader != null)
                output.WriteLine(path + ": " + (fader.blackImage.GetComponent<Animator>().GetBool("blackScreenActive") ? "black" : "clear"));
            Camera camera = gameObject.GetComponent<Camera>();
            if (camera != null)
                output.WriteLine(path + ": background " + camera.backgroundColor);
        }
        output.WriteLine("cursor: " + (Cursor.texture == null ? "default" : Cursor.texture.name));
        // This lookup sees only active objects, so the line is left out when Liam is inactive.
        GameObject liam = GameObject.Find("Liam");
        if (liam != null)
            output.WriteLine("Liam stands at " + liam.transform.position);
        output.WriteLine();
    }
}
