// Plays the Unity player's part: lays out the game's scene in code, runs frames of 0.1 s, and takes the
// player's input as commands from standard input, one a line (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Zombie's masks are 1 &lt;&lt; layer, 256 and 512, so Raycast with ZombieMask finds only
    /// Head, Body and Legs, and with PlaneMask only Floor.
    /// </summary>
    private const int ZombieLayer = 8, PlaneLayer = 9, ActivatorLayer = 10;
    /// <summary>
    /// Time.time is recomputed as frame × 0.1 rather than summed, so 25 frames print 2.5.
    /// </summary>
    private static int frame;

    public static void Main()
    {
        Run(Console.In);
    }

    /// <summary>
    /// A valid line sets input or game state, runs its frames and prints one status line; a bad one
    /// prints "cannot read" and runs no frame. LayOut first resets the static scene, so each call
    /// starts at time 0.
    /// </summary>
    public static void Run(TextReader input)
    {
        LayOut();
        string line;
        while ((line = input.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A word that is not a number becomes NaN, which blanks the key; the key is the verb
            // plus the number count, so "down 160 260" gives "down 2", and a bare "wait" matches
            // no case.
            float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
            int frames = 1;
            switch (w.Length == 0 || n.Any(float.IsNaN) ? "" : w[0] + " " + n.Length)
            {
                case "down 2":
                    // Frames clears mouseDown after one Update, so the press is a one-frame edge;
                    // mouseHeld lasts until "up".
                    Input.mouseDown = Input.mouseHeld = true;
                    Input.mousePosition = new Vector3(n[0], n[1]);
                    break;
                case "move 2":
                    Input.mousePosition = new Vector3(n[0], n[1]);
                    break;
                case "up 0":
                    Input.mouseHeld = false;
                    Input.mouseUp = true;
                    break;
                case "wait 1":
                    // Ten frames a second, rounded, at least one: "wait 7.8" runs 78 frames, "wait
                    // 0.02" runs 1.
                    frames = Math.Max(1, (int)Math.Round(n[0] * 10));
                    break;
                case "menu 1":
                    // The cast truncates, so "menu 8.7" enters state 8.
                    Zombie.Instance.SetState((int)n[0]);
                    break;
                case "play 0":
                    MusicController.Instance.Record();
                    break;
                case "stop 0":
                    MusicController.Instance.StopPlaying();
                    break;
                default:
                    Console.WriteLine("cannot read: " + line);
                    continue;
            }
            // Other commands run one frame, so each moves the clock 0.1 s and acts in that frame's
            // Update.
            Frames(frames);
            Animation anim = Zombie.Instance.model.animation;
            AudioSource music = MusicController.Instance.Source;
            // For example "2.2 Idle -": the model's last clip, or "-" while its Animation is
            // disabled as Zombie.Ragdoll does, then the playing clip or "-".
            Console.WriteLine(FormattableString.Invariant($"{Time.time:0.0} {(anim.enabled ? anim.current : "-")} {(music.isPlaying ? music.clip.name : "-")}"));
        }
    }

    // Each frame calls Update on every enabled MonoBehaviour of an active GameObject.
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Time.deltaTime = 0.1f;
            Time.time = ++frame * 0.1f;
            Call("Update");
            Input.mouseDown = Input.mouseUp = false;
        }
    }

    private static void Call(string method)
    {
        // Both loops walk copies: objects added during the calls first update next frame, and one
        // destroyed earlier in the same pass still gets its call.
        foreach (GameObject go in GameObject.Scene.ToArray())
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (go.activeInHierarchy && mb.enabled)
                {
                    // Private methods are found, as this game's Awake and Update are private; a
                    // type without the method is skipped, and private methods of a base class are
                    // not seen.
                    mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(mb, null);
                }
            }
        }
    }

    private static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, int layer = 0)
    {
        GameObject go = new GameObject(name) { layer = layer };
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    private static GameObject Box(GameObject go, float width, float height)
    {
        go.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
        return go;
    }

    private static void LayOut()
    {
        GameObject.Scene.Clear();
        frame = 0;
        Time.time = 0f;
        Input.mouseDown = Input.mouseHeld = Input.mouseUp = false;
        Input.gyro.rotationRate = new Vector3(0, 0, 0);

        GameObject camera = Make("Camera");
        Camera.main = camera.AddComponent<Camera>();
        camera.AddComponent<iPhoneGyroCam2>();

        MusicController music = Make("Music").AddComponent<MusicController>();
        music.Source = music.gameObject.AddComponent<AudioSource>();
        music.Effects.Add(new AudioClip { name = "Gangnam", length = 60 });
        music.Effects.Add(new AudioClip { name = "Dream", length = 60 });

        GameObject crowd = Make("Crowd");
        for (int i = 0; i < 3; i++)
        {
            Make("Dancer", crowd.transform, i * 100 - 100).AddComponent<Animation>();
        }
        Make("Harlem").AddComponent<Harlem>().HarlemGO = crowd;

        // The Zombie sits on its model: the states reach one Animation through either.
        GameObject model = Make("Zombie");
        model.AddComponent<Animation>();
        Zombie zombie = model.AddComponent<Zombie>();
        zombie.model = model.transform;
        zombie.ZombieMask = 1 << ZombieLayer;
        zombie.PlaneMask = 1 << PlaneLayer;
        Make("FovBone", model.transform, 160, 400).AddComponent<CameraFOV>().cam = Camera.main;
        foreach ((string part, float y, float height) in new[] { ("Head", 380f, 80f), ("Body", 260f, 160f), ("Legs", 100f, 160f) })
        {
            // Stacked at x 110 to 210: Head y 340 to 420, Body 180 to 340, Legs 20 to 180;
            // kinematic until Zombie.Ragdoll frees them.
            Box(Make(part, model.transform, 160, y, 0, ZombieLayer), 100, height).AddComponent<Rigidbody>().isKinematic = true;
        }
        foreach ((string activator, float y) in new[] { ("SlapActivator", 380f), ("ItchActivator", 260f), ("RagdollActivator", 100f) })
        {
            // Same centres as the parts but at z -1, nearer, so a mask holding both layers returns
            // the activator first.
            Box(Make(activator, model.transform, 160, y, -1, ActivatorLayer), 60, 60);
        }
        // Behind everything at z 10 and 2000 wide, so a PlaneMask ray hits it anywhere near the
        // model and reports z 10.
        Box(Make("Floor", null, 160, 240, 10, PlaneLayer), 2000, 2000);
        GameObject dummy = Make("Dummy");
        dummy.AddComponent<SpringJoint>();
        dummy.SetActiveRecursively(false);
        zombie.dummy = dummy.transform;
        zombie.Tools.Add(Make("Tool"));
        zombie.ModelMeshRenderers = Enumerable.Range(0, 4).Select(i => Make("Mesh" + i, model.transform).AddComponent<Renderer>()).ToArray();
        zombie.ModelMeshRenderers[2].enabled = zombie.ModelMeshRenderers[3].enabled = false;
        zombie.CamButton = Make("CamButton", null, 143.1f);
        zombie.PlayButton = Make("PlayButton");
        zombie.StopButton = Make("StopButton");
        zombie.StopButton.SetActiveRecursively(false);

        MenuItemResizer menu = Make("Menu").AddComponent<MenuItemResizer>();
        menu.Elements = new[] { "Sleep", "Gangnam", "Moonwalk", "Harlem", "Woman", "Gun", "Money", "Wave" }
            .Select((item, i) => Box(Make(item, menu.transform, i * menu.Step), 80, 80).transform).ToArray();

        // Every Awake runs before any Start, so each Instance is set before Zombie.Start enters
        // state 1.
        Call("Awake");
        Call("Start");
    }
}
