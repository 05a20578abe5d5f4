// The engine's part: builds the two scenes of the build settings and plays every job.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Keeps the level's objects in public static fields so that Main and the tests, which import
/// Program with using static, drive and inspect the same scene; buildLevel sets them.
/// </summary>
public static class Program
{
    /// <summary>
    /// Length of every simulated frame in seconds; run advances time only in whole steps of it.
    /// </summary>
    public const float step = 0.02f;
    public static mainMenuController menu;
    public static GameObject ground, checkpoint, player, obstacle, pad, portal, exitPortal, rampTrigger, ramp;
    public static playerController playerScript;
    public static Rigidbody2D body;
    public static Transform camera;
    public static Text timerText, gameOverText;

    public static void start()
    {
        // Index 0 is the menu scene, which only creates the object carrying mainMenuController and
        // keeps it in menu; index 1 builds the level.
        Engine.buildSettings = new Action[] { () => menu = new GameObject().AddComponent<mainMenuController>(), buildLevel };
        SceneManager.LoadScene(0);
    }

    private static void buildLevel()
    {
        ground = make(50, 0, false, "Ground");
        checkpoint = make(10, 1, true);
        checkpoint.AddComponent<respawnController>();
        player = make(0, 1, false, "Player");
        body = player.AddComponent<Rigidbody2D>();
        playerScript = player.AddComponent<playerController>();
        (playerScript.speed, playerScript.jumpForce, playerScript.torqueForce) = (11, 23, 4);
        var clock = player.AddComponent<timer>();
        (clock.startTime, clock.timerText, clock.gameOver) = (3, timerText = new Text(), gameOverText = new Text());
        camera = make(-2, 3).transform;
        camera.gameObject.AddComponent<playerFollower>().playerTransform = player.transform;
        obstacle = make(20, 1, false, "Obstacle");
        pad = make(30, 0.5f, true);
        pad.AddComponent<jumpPadController>().jumpForce = 30;
        exitPortal = make(60, 4);
        exitPortal.AddComponent<exitPortalController>();
        portal = make(40, 1, true);
        portal.AddComponent<portalController>().exitPortal = exitPortal.transform;
        // rampUp is turned 30 degrees about Z and ramp copies that rotation, so both start at (70,
        // 1) at the same angle; a new object at (70, -1) becomes the other marker.
        var rampUp = make(70, 1);
        rampUp.transform.Rotate(new Vector3(0, 0, 30));
        ramp = make(70, 1);
        ramp.transform.rotation = rampUp.transform.rotation;
        rampTrigger = make(66, 1, true);
        var ramps = rampTrigger.AddComponent<RampenController>();
        (ramps.rampeHoch, ramps.rampeRunterPos, ramps.rampeObenPos) = (ramp.transform, make(70, -1).transform, rampUp.transform);
    }

    /// <summary>
    /// Every object gets a Collider2D, because Engine.contact reads one from both sides; isTrigger
    /// decides whether a contact sends OnTriggerEnter2D or OnCollisionEnter2D.
    /// </summary>
    private static GameObject make(float x, float y, bool trigger = false, string tag = "Untagged")
    {
        var o = new GameObject { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        o.AddComponent<Collider2D>().isTrigger = trigger;
        return o;
    }

    public static void run(float seconds, string what = null, string button = null)
    {
        // The bound stops half a step early so float drift in t cannot add or drop a frame: run(1)
        // gives 50 frames, run(0.2f) gives 10 and run(step) exactly one.
        for (float t = 0; t < seconds - step / 2; t += step)
        {
            Engine.frame(step, button);
        }
        if (what != null)
        {
            show(what);
        }
    }

    public static void Main()
    {
        start();
        show("Engine starts");
        menu.loadGame();
        run(step, "Start clicked");
        touch(ground, "Touches Ground");
        run(1, "Runs 1 s");
        run(step, "Jump", "Jump");
        run(step, "Jump again in the air", "Jump");
        touch(ground, "Lands");
        touch(checkpoint, "Checkpoint");
        run(0.2f);
        touch(obstacle, "Runs 0.2 s, hits the obstacle");
        run(0.52f, "0.52 s later");
        touch(pad, "Jump pad");
        touch(portal, "Portal");
        touch(rampTrigger, "Ramp");
        touch(rampTrigger, "Ramp again");
        run(1.26f, "Time runs out");
        run(3.1f, "3.1 s later");
        menu.exitGame();
        show("Exit clicked");
    }

    private static void touch(GameObject other, string what)
    {
        Engine.contact(player, other);
        show(what);
    }

    private static void show(string what)
    {
        // Level details print only outside scene 0; once the scene is back to 0 the static fields
        // still point at the old level's objects, and this guard leaves them out.
        string level = Engine.scene == 0 ? "" : $", player {vector(player.transform.position)} velocity {vector(body.velocity)} spin {body.angularVelocity}"
            + $" gravity {body.gravityScale} speed {playerScript.speed}, timer '{timerText.text}' '{gameOverText.text}'"
            + $", camera {vector(camera.position)}, portals {angle(portal.transform):0}/{angle(exitPortal.transform):0}"
            + $", ramp {vector(ramp.transform.position)} at {angle(ramp.transform):0}";
        Console.WriteLine($"{what}: scene {Engine.scene}{level}{(Engine.quit ? ", quit" : "")}");
    }

    /// <summary>
    /// Keeps up to two decimals and drops trailing zeros: (11.2200, 1) prints as (11.22, 1).
    /// </summary>
    private static string vector(Vector2 v) => $"({v.x:0.##}, {v.y:0.##})";

    /// <summary>
    /// Holds for rotations about Z only, where z = sin(θ/2) and w = cos(θ/2), so 2·atan2(z, w)
    /// gives θ; adding 360 before % 360 maps negatives into [0, 360), so -90 becomes 270.
    /// </summary>
    public static double angle(Transform t) => (2 * Math.Atan2(t.rotation.z, t.rotation.w) * 180 / Math.PI + 360) % 360;
}
