// The example plays Unity's part on the stand-in engine in stubs/: it builds the scenes the scripts load (art is blank:
// named placeholders), runs each line of standard input as a frame's input and prints what the scene shows.
// With the argument "editor" it inspects a VibrationString with VibrationStringEditor instead.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the scene builder the engine calls back, the line-by-line input player and the water
/// inspector; the game's scripts are joined through the fields set here.
/// </summary>
public static class Program
{
    /// <summary>
    /// The four controllers that both the menu pickers and the players' loaders share, so a
    /// character index chosen in the menu names the same controller in the play room: 0 knight, 1
    /// wizard, 2 pirate, 3 robot, in the order of the split.
    /// </summary>
    public static readonly RuntimeAnimatorController[] anims = "knight wizard pirate robot".Split(' ').Select(n => new RuntimeAnimatorController { name = n }).ToArray();

    public static void Main(string[] args)
    {
        // With "editor" as the first argument only the inspector runs: no scene is loaded and no
        // frame is stepped.
        if (args.FirstOrDefault() == "editor")
        {
            Inspect();
            return;
        }
        // The builder must be in place before the first LoadScene, which calls it straight away;
        // with it unset that call would throw.
        Engine.loadScene = Build;
        SceneManager.LoadScene("MainMenu");
        // Each line of standard input is played in turn until input ends, and the final state is
        // printed once after that.
        for (string line; (line = Console.ReadLine()) != null;) Play(line);
        Console.WriteLine(Engine.Render());
    }

    // One line of input: an optional frame count, then Name=value axes held for the line and bare Name buttons pressed on its first frame.
    public static void Play(string line)
    {
        // A line of just "show" prints the scene and steps no frame.
        if (line.Trim() == "show")
        {
            Console.WriteLine(Engine.Render());
            return;
        }
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A leading integer sets how many frames the line runs, otherwise one: "30
        // Horizontal_P1=1" steps thirty frames and an empty line steps one.
        int frames = words.Length > 0 && int.TryParse(words[0], out var n) ? n : 1;
        // Axes last only for their own line; after this clear, an axis the line does not name
        // reads 0 through GetAxis.
        Input.axes.Clear();
        foreach (var axis in words.Where(w => w.Contains('=')).Select(w => w.Split('='))) Input.axes[axis[0]] = float.Parse(axis[1]);
        for (int i = 0; i < frames; i++)
        {
            // Buttons go in on the first frame only and the step clears them after every frame, so
            // "Fire1_P1" is one press however many frames the line runs; a word that parses as an
            // integer, in any position, is never a button.
            if (i == 0) Input.buttons.UnionWith(words.Where(w => !w.Contains('=') && !int.TryParse(w, out _)));
            Engine.Step();
        }
    }

    static GameObject Make(string name, string layer = "Default", bool prefab = false)
    {
        // NameToLayer registers an unknown name, so "NPC" and "Player" get layer indices in the
        // order they are first used.
        var g = new GameObject(name) { layer = LayerMask.NameToLayer(layer) };
        // A template leaves the live list, so it is never stepped, rendered, hit by BoxCast or
        // found by name, and shows up only through its clones.
        if (prefab) Engine.live.Remove(g);
        return g;
    }

    static Transform Npc(string name, RuntimeAnimatorController anim, Transform shadow)
    {
        var g = Make(name, "NPC", true);
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<Animator>().runtimeAnimatorController = anim;
        g.AddComponent<npcMovement>();
        g.AddComponent<isDead>();
        g.AddComponent<keepInbounds>();
        // Every NPC template shares the one shadow template passed in.
        g.AddComponent<makeshadow>().prefab = shadow;
        return g.transform;
    }

    static Transform Effect(string name)
    {
        var g = Make(name, prefab: true);
        g.AddComponent<destroyAfterTime>();
        return g.transform;
    }

    // Builds a scene the scripts load, with the scripts joined as the game joins them.
    public static void Build(string scene)
    {
        Console.WriteLine("scene " + scene);
        // Any name other than "MainMenu" builds the play room.
        if (scene == "MainMenu")
        {
            Make("start").AddComponent<StartGame>();
            for (int p = 1; p <= 2; p++)
            {
                var picker = Make("picker P" + p);
                picker.AddComponent<SpriteRenderer>();
                var pick = picker.AddComponent<characterAssignment>();
                pick.animator = picker.AddComponent<Animator>();
                pick.whichPlayer = p;
                pick.anims = anims;
            }
            Make("title").AddComponent<Bobbing>();
            return;
        }
        var cam = Make("camera");
        // The camera sits at z -10; the shake test expects it back at exactly this position once
        // shaking ends.
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<cameraShake>();
        var shadow = Make("shadow", prefab: true).transform;
        var crowd = Make("crowd").AddComponent<controller>();
        // Six NPC templates cycle through the four controllers, so npc5 and npc6 reuse the first
        // two.
        crowd.prefab = Npc("npc1", anims[0], shadow);
        crowd.prefab2 = Npc("npc2", anims[1], shadow);
        crowd.prefab3 = Npc("npc3", anims[2], shadow);
        crowd.prefab4 = Npc("npc4", anims[3], shadow);
        crowd.prefab5 = Npc("npc5", anims[0], shadow);
        crowd.prefab6 = Npc("npc6", anims[1], shadow);
        var decoy = Npc("decoy", anims[2], shadow);
        // The decoy's decoyWalk points at the decoy's own Animator; Instantiate remaps references
        // inside the copied object, so each clone's decoyWalk drives that clone's Animator.
        decoy.gameObject.AddComponent<decoyWalk>().animator = decoy.GetComponent<Animator>();
        var sound = Effect("death sound");
        sound.gameObject.AddComponent<AudioSource>();
        var strike = Effect("strike");
        var red = Effect("red flash");
        var end = Make("end").AddComponent<endGame>();
        // One slot per player, filled at index p - 1 in the loop below.
        end.alivePlayers = new PlayerMovement[2];
        for (int p = 1; p <= 2; p++)
        {
            var player = Make("player P" + p, "Player");
            player.AddComponent<SpriteRenderer>();
            var animator = player.AddComponent<Animator>();
            player.AddComponent<AudioSource>();
            // The chained assignment stores the same PlayerMovement in the array and in move.
            var move = end.alivePlayers[p - 1] = player.AddComponent<PlayerMovement>();
            move.animator = animator;
            move.whichPlayer = p;
            var attack = player.AddComponent<attackScript>();
            attack.animator = animator;
            attack.whichPlayer = p;
            // All four attack references are templates outside the live list, so they reach the
            // scene only when instantiated.
            attack.prefab = strike;
            attack.deathSoundPrefab = sound;
            attack.deathDecoyPrefab = decoy;
            attack.redDeath = red;
            var feint = player.AddComponent<npcAttack>();
            feint.animator = animator;
            feint.whichPlayer = p;
            var loader = player.AddComponent<characterLoader>();
            loader.animator = animator;
            loader.whichPlayer = p;
            loader.anims = anims;
            player.AddComponent<keepInbounds>();
            player.AddComponent<makeshadow>().prefab = shadow;
            player.AddComponent<randomLocation>();
        }
        end.winText = Make("win text").AddComponent<Text>();
        // The win text starts hidden; the round-end test expects it shown once a single player is
        // left.
        end.winText.enabled = false;
    }

    // The water editor: each line "field=value" is an inspector edit, then the inspector redraws; "play" enters play mode.
    static void Inspect()
    {
        var water = Make("water");
        var line = water.AddComponent<LineRenderer>();
        // The editor's target is the water's VibrationString, and the printed positions come from
        // the LineRenderer on the same object.
        var editor = new VibrationStringEditor { target = water.AddComponent<VibrationString>() };
        for (string edit; (edit = Console.ReadLine()) != null;)
        {
            if (edit.Trim() == "play")
            {
                // Play mode stays on for the rest of input; no line switches it back off.
                Application.isPlaying = true;
                continue;
            }
            var kv = edit.Split('=');
            // Each edit is queued under its trimmed field name; Editor.DrawDefaultInspector, when
            // it runs, converts the text with the invariant culture into the field's type and
            // clears the queue.
            editor.edits[kv[0].Trim()] = kv[1].Trim();
            editor.OnInspectorGUI();
            // Prints every node through Vector3's two-decimal format; while the count is zero an
            // empty line is printed.
            Console.WriteLine(string.Join(" ", Enumerable.Range(0, line.positionCount).Select(line.GetPosition)));
        }
    }
}
