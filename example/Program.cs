// The start does Unity's part: it builds the game's scene, then plays it from typed lines.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Runs one keyless frame, so each script's Start has run before the first status line.
Game.Start();
Console.WriteLine(Game.Show());
// Stops at end of input or once isPlaying is cleared.
for (string line; Application.isPlaying && (line = Console.ReadLine()) != null; Console.WriteLine(Game.Show()))
    Game.Run(line);

public static class Game
{
    public static Logic_Script logic;
    public static BirdScript bird;
    public static Parallax background;

    public static void Start()
    {
        // LoadScene clears all objects and calls the builder registered under the name, so each
        // load of "Game" runs Build anew and replaces the fields above.
        SceneManager.scenes["Game"] = Build;
        SceneManager.LoadScene("Game");
        Application.Frame();
    }

    // One typed line; a screen's button is clicked only while it shows.
    public static void Run(string line)
    {
        if (line == "play" && logic.start.activeSelf) logic.StartGame();
        if (line == "restart" && logic.GOS.activeSelf) logic.RestartGame();
        // A number n runs n keyless frames ("0" runs none). Any other line runs one frame, with
        // Space or Escape held for "space" or "esc". At 0.1 s a frame, "30" is 3 seconds of play.
        for (int i = int.TryParse(line, out int n) ? n : 1; i > 0; i--)
            Application.Frame(line == "space" ? KeyCode.Space : line == "esc" ? KeyCode.Escape : KeyCode.None);
    }

    /// <summary>
    /// Parent is set before position, so x and y are world coordinates that the position setter
    /// turns into an offset from the parent. A zero width adds no collider.
    /// </summary>
    static GameObject Make(Transform parent = null, float x = 0, float y = 0, float width = 0, float height = 0, string tag = "", bool active = true)
    {
        var o = new GameObject { tag = tag, activeSelf = active };
        o.transform.parent = parent;
        o.transform.position = new Vector3(x, y, 0);
        if (width > 0) o.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return o;
    }

    public static void Build()
    {
        // Size 15 and aspect 16/9 show 15 units up and down and about 26.67 units left and right
        // of the centre.
        var camera = Make(tag: "MainCamera").AddComponent<Camera>();
        (camera.orthographicSize, camera.aspect) = (15, 16 / 9f);
        var back = Make();
        // 512 pixels at the default 100 per unit, doubled by the scale, is 10.24 units wide.
        back.AddComponent<SpriteRenderer>().sprite = new Sprite { texture = new Texture2D { width = 512 } };
        back.transform.localScale = new Vector3(2, 2, 1);
        (background = back.AddComponent<Parallax>()).speed = -2;

        var o = Make(tag: "Logic");
        logic = o.AddComponent<Logic_Script>();
        AudioSource Sound() => o.AddComponent<AudioSource>();
        (logic.starting, logic.scoreSound, logic.powerup, logic.dead, logic.wait) = (Sound(), Sound(), Sound(), Sound(), Sound());
        (logic.start, logic.score, logic.GOS, logic.Play) = (Make(), Make(active: false), Make(active: false), Make(active: false));
        (logic.scoreText = logic.score.AddComponent<Text>()).text = "0";

        // The bird and spawner sit under Play, which starts inactive, so they neither run nor fall
        // until Play is shown.
        var b = Make(logic.Play.transform, -10, 0, 1, 1);
        b.layer = 3;
        bird = b.AddComponent<BirdScript>();
        (bird.BRB, bird.flap, bird.jetTrail) = (b.AddComponent<Rigidbody2D>(), 5, b.AddComponent<ParticleSystem>());
        var spawner = Make(logic.Play.transform, 28).AddComponent<SpawnerScript>();
        (spawner.spawninv, spawner.heightOffset) = (3, 8);
        // The pipe prefab, under an inactive holder so that only its copies run.
        var pipe = spawner.pipe = Make(Make(active: false).transform);
        pipe.AddComponent<PipeScript>().movespeed = 8;
        // Height-16 boxes centred at ±12 span y 4 to 20 and −20 to −4. That leaves a gap from −4
        // to 4, which the untagged middle box fills.
        Make(pipe.transform, 0, 12, 2, 16, "Pipe");
        Make(pipe.transform, 0, -12, 2, 16, "Pipe");
        Make(pipe.transform, 0, 0, 2, 8).AddComponent<pipe_middle_script>();
    }

    /// <summary>
    /// Only objects with a PipeScript that are live in the hierarchy count, which leaves out the
    /// prefab under its inactive holder.
    /// </summary>
    public static Transform[] Pipes() =>
        GameObject.all.Where(o => o.activeInHierarchy && o.GetComponent<PipeScript>() != null).Select(o => o.transform).ToArray();

    // One line of what a player sees and hears.
    public static string Show() =>
        $"start {logic.start.activeSelf} | score {logic.score.activeSelf} {logic.scoreText.text} | game over {logic.GOS.activeSelf}"
        + $" | bird y {bird.transform.position.y:0.0} | pipes{string.Concat(Pipes().Select(p => $" {p.position.x:0.0},{p.position.y:0.0}"))}"
        + $" | background x {background.transform.position.x:0.0} | sounds "
        + string.Join(" ", typeof(Logic_Script).GetFields().Where(f => f.GetValue(logic) is AudioSource { isPlaying: true }).Select(f => f.Name));
}
