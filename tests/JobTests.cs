/*
 * Builds the game through Program.start and drives it directly with Engine.frame, Engine.contact
 * and Program.run, then asserts on the level objects that Program keeps in static fields. Engine
 * and Program state is static and shared by every test. Each test therefore begins by calling
 * start, which reloads scene 0 and clears the engine's objects and pending invokes. The level
 * helper then loads the level from the menu and runs one frame of step, so every script's Start
 * has run before the test acts.
 */
using UnityEngine;
using Xunit;
using static Program;

public class JobTests
{
    private static void level()
    {
        start();
        menu.loadGame();
        Engine.frame(step);
    }

    [Fact]
    public void menuExitsAndStartsTheLevel()
    {
        start();
        menu.exitGame();
        Assert.True(Engine.quit);
        menu.loadGame();
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void playerRunsAndTheCameraFollows()
    {
        level();
        run(1);
        // level's frame plus run(1)'s 50 make 51 frames: 51 × 0.02 × 11 = 11.22.
        Assert.Equal(11.22f, player.transform.position.x, 3);
        Assert.Equal(player.transform.position + new Vector3(-2, 1.5f, 0), camera.position);
    }

    [Fact]
    public void jumpOnlyFromGround()
    {
        level();
        Engine.contact(player, ground);
        body.velocity = Vector2.up;
        Engine.frame(step, "Jump");
        Assert.Equal((23f, -4f, 9f), (body.velocity.y, body.angularVelocity, body.gravityScale));
        body.velocity = Vector2.up;
        Engine.frame(step, "Jump");
        Engine.contact(player, ground);
        // The second Jump comes without a ground contact, so velocity stays at the 1 set before
        // it; the landing contact then expects gravityScale 6.
        Assert.Equal((1f, 6f), (body.velocity.y, body.gravityScale));
        Engine.frame(step, "Jump");
        Assert.Equal(23, body.velocity.y);
    }

    [Fact]
    public void obstacleSendsThePlayerToTheCheckpointFrozen()
    {
        level();
        Engine.contact(player, checkpoint);
        player.transform.Rotate(new Vector3(0, 0, 45));
        body.velocity = Vector2.up;
        Engine.contact(player, obstacle);
        // 0.48 s is 24 frames, and the player is still frozen at the checkpoint; two more frames
        // restore speed and jumpForce.
        run(0.48f);
        Assert.Equal((new Vector3(10, 1, 0), 0.0, 0f, 0f, 0f), (player.transform.position, angle(player.transform), body.velocity.y, playerScript.speed, playerScript.jumpForce));
        run(0.04f);
        Assert.Equal((11f, 23f), (playerScript.speed, playerScript.jumpForce));
    }

    [Fact]
    public void jumpPadLaunchesWithItsOwnForce()
    {
        level();
        body.velocity = Vector2.up;
        Engine.contact(player, pad);
        Assert.Equal(new Vector2(0, 30), body.velocity);
    }

    [Fact]
    public void portalsSpinAndSendThePlayerToTheExit()
    {
        level();
        // Both portals are already at 9.6 degrees after level's single frame.
        Assert.Equal(9.6, angle(portal.transform), 3);
        Assert.Equal(9.6, angle(exitPortal.transform), 3);
        player.transform.Rotate(new Vector3(0, 0, 45));
        Engine.contact(player, portal);
        Assert.Equal((exitPortal.transform.position, 0.0), (player.transform.position, angle(player.transform)));
    }

    [Fact]
    public void rampTogglesBetweenItsMarkers()
    {
        level();
        foreach (var y in new[] { -1f, 1f, -1f })
        {
            Engine.contact(player, rampTrigger);
            // Each contact moves the ramp between y -1 and y 1 and expects a positive Z rotation
            // only at the top.
            Assert.Equal((y, y > 0), (ramp.transform.position.y, ramp.transform.rotation.z > 0));
        }
    }

    [Fact]
    public void onlyThePlayerSetsOffTriggers()
    {
        level();
        player.tag = "Untagged";
        foreach (var trigger in new[] { pad, portal, rampTrigger, checkpoint })
        {
            Engine.contact(player, trigger);
        }
        // With the player untagged, each trigger leaves the built values unchanged.
        Assert.Equal((0f, 1f, 1f), (body.velocity.y, player.transform.position.y, ramp.transform.position.y));
        player.tag = "Player";
        Engine.contact(player, obstacle);
        Assert.Equal(0, player.transform.position.x);
    }

    [Fact]
    public void timerEndsTheGameAndLoadsTheMenu()
    {
        level();
        run(0.16f);
        // level's frame plus 8 frames is 0.18 s, and 3 - 0.18 = 2.82.
        Assert.Equal("2.82", timerText.text);
        run(2.86f);
        Assert.Equal(("", "GAME OVER", 0f, 0f), (timerText.text, gameOverText.text, playerScript.speed, playerScript.jumpForce));
        run(2.9f);
        // After 5.94 s in total the level is still loaded; 0.2 s more returns to the menu.
        Assert.Equal(1, Engine.scene);
        run(0.2f);
        Assert.Equal(0, Engine.scene);
    }
}
