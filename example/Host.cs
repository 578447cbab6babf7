// The host: does the engine's part, one frame a line of input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// One line of input is one frame, and the loop stops at the end of input or once a script
    /// calls Application.Quit.
    /// </summary>
    static void Main()
    {
        Load("Start Menu");
        for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Frame(line));
        }
    }

    public static GameObject Find(string name) => SceneManager.objects.Find(found => found.name == name);

    /// <summary>
    /// Clearing first keeps the old scene's objects from getting the new scene's messages, and
    /// every object gets Awake before any object gets Start.
    /// </summary>
    public static void Load(string scene)
    {
        SceneManager.objects.Clear();
        SceneManager.requested = null;
        if (scene == "Start Menu")
        {
            GameObject start = new("Start", typeof(Button), typeof(Text)), exit = new("Exit", typeof(Button), typeof(Text));
            Set(new("Menu", typeof(Menu)), "startButton", start, "exitButton", exit, "startText", start, "exitText", exit, "fadeSpeed", 1f);
        }
        else if (scene == "Loading")
        {
            new GameObject("Loading", typeof(Loading));
        }
        else
        {
            // The constructors put Player and Camera in the scene, and the Clear below takes them
            // out again, so they stay reachable only through the GameManager's player field.
            GameObject player = Set(new("Player", typeof(PlayerController), typeof(Rigidbody), typeof(Renderer), typeof(AudioSource), typeof(Collider)) { tag = "Player" },
                "forwardSpeed", 10f, "jumpForce", 8f, "fullJumps", Blank("fullJumps"), "lastJump", Blank("lastJump"), "noJump", Blank("noJump"));
            player.children.Add(Set(new("Camera", typeof(PlayerCamera)), "player", player, "mouseSensitivity", 100f));
            SceneManager.objects.Clear(); // the prefab stays out of the scene
            Set(new("Tower", typeof(Tower), typeof(Renderer), typeof(Collider)) { tag = "Towers" }, "turnOff", Blank("off"), "turnOn", Blank("on"));
            Set(new("GameManager", typeof(GameManager)), "prism", Set(new("Prism", typeof(Prism), typeof(AudioSource), typeof(Collider)), "spinSpeed", 90f),
                "whiteScreen", new GameObject("White Screen", typeof(Image)), "fadeSpeed", 1f, "player", player,
                "exitMenu", Set(new("Exit Menu", typeof(ExitMenu)), "yesButton", new GameObject("Yes", typeof(Button)), "noButton", new GameObject("No", typeof(Button))));
        }
        Send("Awake");
        Send("Start");
    }

    /// <summary>
    /// The material carries only a name, and the frame summary prints that name, so a change such
    /// as off to on shows in the output.
    /// </summary>
    static Material Blank(string name) => new() { name = name };

    // Sets the script's fields as the editor does: an object stands for its component.
    static GameObject Set(GameObject made, params object[] fields)
    {
        // Index 0 is the Transform that the constructor adds, so index 1 is the first type passed
        // in, and the fields come as name and value pairs.
        Component script = made.components[1];
        for (int i = 0; i < fields.Length; i += 2)
        {
            FieldInfo field = script.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // An object given for a field that is not a GameObject becomes its first component of
            // that field's type, or null, so startButton gets the Start object's Button and
            // startText gets its Text.
            field.SetValue(script, fields[i + 1] is GameObject given && field.FieldType != typeof(GameObject) ? given.components.Find(field.FieldType.IsInstanceOfType) : fields[i + 1]);
        }
        return made;
    }

    static void Send(string methodName)
    {
        // Indexing against the live Count lets objects added during the message, such as
        // Instantiate copies, get it too, where a foreach would throw.
        for (int i = 0; i < SceneManager.objects.Count; i++)
        {
            SceneManager.objects[i].SendMessage(methodName);
        }
    }

    public static string Frame(string line)
    {
        // A LoadScene call from the last frame takes effect here, before this frame's input is
        // handled.
        if (SceneManager.requested != null)
        {
            Load(SceneManager.requested);
        }
        // Scripts read these words through Input during Update, and the target is whichever object
        // the last word names, or null.
        string[] words = Input.words = line.Split(' ');
        GameObject player = Find("Player"), target = Find(words[^1]);
        switch (words[0])
        {
            case "click":
                target.GetComponent<Button>().onClick.Invoke();
                break;
            case "at":
                player.transform.position = new(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
                break;
            case "enter":
                target.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
                break;
            case "hit":
            case "leave":
                // Each side gets the other's collider, so hit Tower sends OnCollisionEnter to the
                // player with the tower's collider and to the tower with the player's.
                string message = "OnCollision" + (words[0] == "hit" ? "Enter" : "Exit");
                player.SendMessage(message, new Collision { collider = target.GetComponent<Collider>() });
                target.SendMessage(message, new Collision { collider = player.GetComponent<Collider>() });
                break;
        }
        Send("Update");
        // Each active object prints its name, position and angles, then whichever of material
        // name, velocity, play count and alpha it has, bars join the objects, and the cursor state
        // ends the line.
        return string.Join(" | ", SceneManager.objects.Where(shown => shown.activeSelf).Select(shown => string.Join(" ", new object[] { shown.name,
            shown.transform.position, shown.transform.eulerAngles, shown.GetComponent<Renderer>()?.material?.name, shown.GetComponent<Rigidbody>()?.velocity,
            shown.GetComponent<AudioSource>()?.plays, shown.GetComponent<Graphic>()?.color.a }.Where(part => part != null)))) + " | cursor " + Cursor.lockState;
    }
}
