/*
 * Drives the built scene with typed lines through Run and checks the static fields Game keeps.
 * xUnit makes a new GameTests for each test, so the constructor reloads the scene every time. It
 * also resets isPlaying, because EscapeQuits clears it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class GameTests
{
    public GameTests()
    {
        Application.isPlaying = true;
        Start();
    }

    [Fact]
    public void StartScreenWaits()
    {
        Run("5");
        // Play is still inactive, so the bird has no live Rigidbody2D and stays at y 0 through
        // five frames.
        Assert.True(logic.wait.isPlaying && logic.wait.loop && bird.transform.position.y == 0 && Pipes().Length == 0);
    }

    [Fact]
    public void PlayStartsTheRunAndSpaceFlaps()
    {
        Run("play");
        Assert.True(!logic.start.activeSelf && logic.score.activeSelf && logic.Play.activeSelf && logic.starting.isPlaying && logic.val == 1);
        Run("space");
        Assert.Equal(5, bird.BRB.velocity.y);
        Run("1");
        // The next frame's gravity takes 9.81 × 0.1 ≈ 0.98 off the flap.
        Assert.True(bird.BRB.velocity.y < 5);
    }

    [Fact]
    public void PipesSpawnMoveAndGo()
    {
        Run("play");
        var first = Assert.Single(Pipes());
        Run("30");
        Assert.True(Pipes().Length == 2 && first.position.x < 28);
        first.position = new Vector3(-29.5f, 0, 0);
        GameObject.all.Select(o => o.GetComponent<SpawnerScript>()).First(s => s != null).spawninv = 0;
        Run("30");
        Assert.DoesNotContain(first, Pipes());
        Assert.All(Pipes(), p => Assert.InRange(p.position.y, -8, 8));
    }

    [Fact]
    public void PassingAGapScores()
    {
        Run("play");
        // The pipe's middle box is 2 wide at x + 1. It overlaps the bird's 1-wide box, since 1 <
        // (1 + 2) / 2.
        Pipes()[0].position = bird.transform.position + new Vector3(1, 0, 0);
        Run("1");
        Assert.True(logic.scoreText.text == "1" && logic.scoreSound.isPlaying);
        logic.playerScore = 9;
        logic.AddScore();
        Assert.True(logic.val == 2 && logic.powerup.isPlaying);
        (logic.playerScore, logic.powerup.isPlaying) = (19, false);
        logic.AddScore();
        Assert.False(logic.powerup.isPlaying);
    }

    [Fact]
    public void HittingAPipeEndsTheRun()
    {
        Run("play");
        // With the pipe 12 below the bird, its top box sits level with the bird.
        Pipes()[0].position = bird.transform.position + new Vector3(1, -12, 0);
        Run("1");
        Assert.True(logic.GOS.activeSelf && logic.dead.isPlaying);
    }

    [Theory]
    [InlineData(-27, 0)]
    [InlineData(-10, 16)]
    [InlineData(-10, -16)]
    public void LeavingTheScreenEndsTheRun(float x, float y)
    {
        Run("play");
        // An x of −27 is past the view's 26.67 half-width, and a y of ±16 is past its half-height
        // of 15. The later space must not flap.
        bird.transform.position = new Vector3(x, y, 0);
        Run("1");
        Run("space");
        Assert.True(logic.GOS.activeSelf && logic.dead.isPlaying && bird.BRB.velocity.y < 0);
    }

    [Fact]
    public void RestartBuildsTheSceneAgain()
    {
        Run("play");
        logic.AddScore();
        Run("30");
        Run("restart");
        Assert.True(logic.playerScore == 0 && logic.start.activeSelf && logic.wait.isPlaying);
    }

    [Fact]
    public void EscapeQuits()
    {
        Run("esc");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void BackgroundScrollsAndSnapsBack()
    {
        Run("51");
        // The start frame plus 51 more make 52 frames, which at −2 × 0.1 a frame reach −10.4.
        Assert.Equal(-10.4, background.transform.position.x, 3);
        Run("1");
        Assert.Equal(-0.2, background.transform.position.x, 3);
    }
}
