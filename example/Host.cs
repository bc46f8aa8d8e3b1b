// The console host: it builds each level in code out of the game's classes and plays frames of the
// stand-in engine's player loop from commands typed one a line.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Installs Build as the level builder, then passes each line of standard input to Do until
    /// input ends and ReadLine returns null.
    /// </summary>
    public static void Main()
    {
        Engine.build = Build;
        string line;
        while ((line = Console.ReadLine()) != null) Do(line);
    }

    public static void Do(string line)
    {
        Console.WriteLine("> " + line);
        // Splits into at most three parts, so the value of a "set" command keeps any spaces it
        // has.
        var a = line.Split(' ', 3);
        switch (a[0])
        {
            case "load": Engine.Load(a[1]); break;
            // Plays seconds × 30 frames, rounded, to match the fixed 1/30 s frame: "run 0.37"
            // gives 11.1, so 11 frames, and "run 0.03" gives one.
            case "run": for (int i = (int)Math.Round(float.Parse(a[1]) * 30); i > 0; i--) Engine.Frame(); break;
            // The click lasts one frame only, because Frame clears the pressed keys at its end.
            case "click":
                Input.mousePosition = new Vector3(float.Parse(a[1]), float.Parse(a[2]), 0);
                Input.down.Add(KeyCode.Mouse0);
                Engine.Frame();
                break;
            // Takes everything after "button ", so a label with spaces matches whole;
            // GUILayout.Button reports that label as pressed for this one frame.
            case "button": Engine.clicked = line.Substring(7); Engine.Frame(); break;
            case "key": Input.down.Add(Enum.Parse<KeyCode>(a[1])); Engine.Frame(); break;
            // Sets a public static field named as Type.field in the game's assembly and converts
            // the text to the field's type, e.g. "set scoreDisplayer.score 1500.4"; no frame is
            // played.
            case "set":
                var f = a[1].Split('.');
                var field = typeof(player).Assembly.GetType(f[0]).GetField(f[1]);
                field.SetValue(null, Convert.ChangeType(a[2], field.FieldType));
                break;
            case "show":
                // An object without a Renderer, texture or TextMesh prints a blank there because
                // of the null-conditional chains.
                foreach (var o in Engine.objects)
                    Console.WriteLine($"{o.name} {o.transform.position} scale {o.transform.localScale} rotation {o.transform.eulerAngles}"
                        + $" {o.GetComponent<Renderer>()?.material.mainTexture?.name} {o.GetComponent<TextMesh>()?.text}");
                // The GUI lines are the ones the last frame's OnGUI pass collected.
                Engine.gui.ForEach(Console.WriteLine);
                break;
        }
    }

    /// <summary>
    /// Components are added in the order given, and each gets Awake and OnEnable as it is added,
    /// before any later one exists.
    /// </summary>
    static GameObject Add(string name, float x, float y, params Type[] components)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        foreach (var c in components) o.AddComponent(c);
        return o;
    }

    /// <summary>
    /// A name with no case builds nothing, which leaves only the objects kept across loads.
    /// </summary>
    public static void Build(string level)
    {
        switch (level)
        {
            case "menu":
                Add("menu", 0, 0, typeof(Menu));
                Add("gpg", 0, 0, typeof(testGPGMenu));
                break;
            case "samples":
                Add("move", 0, 0, typeof(MoveSample));
                Add("rotate", 0, 0, typeof(RotateSample));
                Add("info", 0, 0, typeof(SampleInfo));
                break;
            case "game":
                // The camera sits at z -10 facing objects on z 0; with orthographicSize 16 and
                // aspect 0.6 it sees |x| up to 9.6 and |y| up to 16, and that decides when a
                // renderer leaves view.
                var camera = Add("camera", 0, 0, typeof(Camera));
                camera.transform.position = new Vector3(0, 0, -10);
                camera.GetComponent<Camera>().orthographicSize = 16;
                camera.GetComponent<Camera>().aspect = 0.6f;
                Add("speed", 0, 0, typeof(staticSpeed));
                // The tree and both shurikens start at y 10, inside the top of that view.
                Add("tree", 3, 10, typeof(Renderer), typeof(treeTranslate));
                Add("shuriken", 12, 10, typeof(Renderer), typeof(shurikenEnemy));
                Add("shuriken", 0, 10, typeof(Renderer), typeof(shurikenEnemy));
                var enemy = Add("enemy", 0, -5, typeof(Renderer), typeof(verticalMovementEnemy)).GetComponent<verticalMovementEnemy>();
                enemy.runTextures = Enumerable.Range(0, 3).Select(i => new Texture { name = "blank" + i }).ToArray();
                enemy.moveMentSpeed = -6;
                enemy.runAnimationTextureSpeed = 10;
                var shield = Add("shield", 0, 0, typeof(shieldPosition)).GetComponent<shieldPosition>();
                shield.target = Add("player", 2, -10, typeof(player)).transform;
                shield.speed = 5;
                var end = Add("end", 0, 0, typeof(gameEndMenu)).GetComponent<gameEndMenu>();
                end.bestScoreTxtMesh = Add("best", 0, 12, typeof(TextMesh)).GetComponent<TextMesh>();
                end.currentScoreTxtMesh = Add("height", 0, 10, typeof(TextMesh)).GetComponent<TextMesh>();
                var names = new[] { "play", "back", "facebook", "post_score", "leader", "archivement" };
                // Six 6×2 button colliders stacked at y 6, 3, 0, -3, -6 and -9; e.g. "click 0 -3"
                // hits post_score, whose box spans x -3..3 and y -4..-2.
                for (int i = 0; i < names.Length; i++) Add(names[i], 0, 6 - 3 * i, typeof(Collider)).transform.localScale = new Vector3(6, 2, 1);
                break;
        }
    }
}
