/*
 * Drives the game through Program.Load and Program.Step, as the example host does, and checks the
 * helicopter's position, tagged objects, the scene name, the counter text and what was written to
 * the console. Game state such as the scene list, held keys and rescue count sits in static
 * fields, so each test's constructor resets the count, captures console output and reloads Start
 * before stepping once.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests, which share the game's static state, never run in parallel.
public class GameTests
{
    private readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // This static count is not reset by loading a scene, so it is zeroed here before Main's
        // scripts run.
        HelicopterMovement.soldiersRescued = 0;
        Console.SetOut(log);
        Program.Load("Start");
        Program.Step("");
    }

    private static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Step(line);
        }
    }

    private static void AssertAt(double x, double y)
    {
        Vector3 at = Program.Find<HelicopterMovement>().transform.position;
        Assert.Equal(x, at.x, 3);
        Assert.Equal(y, at.y, 3);
    }

    private static void AssertRestarted()
    {
        Assert.Equal(0f, HelicopterMovement.soldiersRescued);
        AssertAt(0, 0);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Soldier").Length);
    }

    [Fact]
    public void RestartGameSendsTheFirstSceneToMain()
    {
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FliesEightWaysAtOneSpeedFacingTheWayFlown()
    {
        double d = Math.Sqrt(0.5);
        SpriteRenderer sprite = Program.Find<SpriteRenderer>();
        Run("D 2");
        AssertAt(1, 0);
        Assert.True(sprite.flipX);
        // Two frames of 0.1 s moved 1 unit along x, so a diagonal at the same speed should move
        // sqrt(0.5) on each axis: from (1, 0) to (1 - d, d).
        Run("WA 2");
        AssertAt(1 - d, d);
        Assert.False(sprite.flipX);
        // The expected end is one unit left and one down, so S must win over W, and A over D, when
        // both are held.
        Run("WS 2", "AD 2");
        AssertAt(-d, d - 1);
    }

    [Fact]
    public void PicksUpThreeSoldiersWithTheSoundAndLeavesTheFourth()
    {
        // At 0.5 units a frame, 18 frames go from x 0 to 9, passing the soldiers at 3, 5 and 7 and
        // ending on the one at 9.
        Run("D 18");
        Assert.Equal(3, log.ToString().Split("AudioSource: sound plays").Length - 1);
        Assert.Equal(9f, Assert.Single(GameObject.FindGameObjectsWithTag("Soldier")).transform.position.x);
    }

    [Fact]
    public void TentCountsTheSoldiersCarriedAndEmptiesTheHelicopter()
    {
        Run("D 18", "A 24");
        Assert.Equal(3f, HelicopterMovement.soldiersRescued);
        Assert.Equal("Solders Saved: 3", Program.Find<Text>().text);
        Run("D 24");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Soldier"));
    }

    [Fact]
    public void TreeRestartsTheLevelAndClearsTheCount()
    {
        // Twenty-four frames left end at x -3, the tent; six right return to x 0; five up reach y
        // 2.5, within 0.9 of the tree at (0, 3).
        Run("D 18", "A 24", "D 6", "W 5");
        AssertRestarted();
    }

    [Fact]
    public void RRestartsTheLevelAtAnyTime()
    {
        Run("D 18", "A 24", "R");
        AssertRestarted();
    }

    [Fact]
    public void AllSoldiersRescuedWins()
    {
        Run("D 18", "A 24", "D 24", "A 24");
        HelicopterMovement helicopter = Program.Find<HelicopterMovement>();
        Assert.True(helicopter.getWinBool());
        Assert.Equal(4f, helicopter.GetRescuedNum());
        Assert.Equal(4f, helicopter.GetAllSoldiers());
        Assert.Contains("You win!", log.ToString());
        Assert.Equal("YOU WIN! Press R to Restart", Program.Find<Text>().text);
    }
}
