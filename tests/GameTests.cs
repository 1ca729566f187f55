/*
 * Runs the console game end to end. run points Console at scripted input and a captured output,
 * drops cached prefs and calls Program.Main, returning the last screen printed. The constructor
 * deletes the prefs file so each test starts with no stored best, while Main's save at the end of
 * input lets a later run in the same test read the earlier best. Objects stay in GameObject.all
 * after a run, so tests can then inspect logic and pipes or send more lines through
 * Program.command.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests() => File.Delete("playerprefs.txt");

    static LogicScript logic => Program.logic;
    /// <summary>
    /// The template pipe is left out because its parent is hidden.
    /// </summary>
    static PipeScript[] pipes => GameObject.all.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<PipeScript>()).Where(p => p != null).ToArray();
    /// <summary>
    /// Each second is "flap" then "49", which makes 50 frames of 0.02 each: fly(6) starts a run and
    /// flaps six times over 300 frames.
    /// </summary>
    static string fly(int seconds) => "start\n" + string.Concat(Enumerable.Repeat("flap\n49\n", seconds));

    static string run(string input)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(input));
        // Clearing the cache makes the next prefs read come from the file the last Main saved.
        PlayerPrefs.values = null;
        Program.Main();
        return output.ToString().Trim().Split('\n')[^1];
    }

    [Fact]
    public void MenuShowsZeroWhenNoBestIsStored() => Assert.Equal("High Score: 0", run(""));

    [Fact]
    public void StartBeginsARun()
    {
        Assert.Equal("0", run("start"));
        Assert.True(logic.birb.activeInHierarchy && logic.pipeSpawner.activeInHierarchy);
    }

    [Fact]
    public void SpaceFlapsOnlyDuringARun()
    {
        run("flap");
        Assert.Equal(0, logic.birbS.myRigidBody.velocity.y);
        run("start\n30");
        Assert.True(logic.birb.transform.rotation.z < 0);
        Program.command("flap");
        Assert.Equal(5, logic.birbS.myRigidBody.velocity.y);
    }

    [Fact]
    public void PipesAppearMoveAndGo()
    {
        run(fly(2));
        Assert.Empty(pipes);
        Program.command("1");
        var pipe = Assert.Single(pipes);
        Assert.Equal(20f, pipe.transform.position.x);
        Assert.InRange(pipe.transform.position.y, -0.5f, 0.5f);
        pipe.transform.position = new Vector3(-44.95f, 0, 0);
        Program.command("1");
        Assert.Empty(pipes);
    }

    [Fact]
    public void PassingAGapScoresOnePoint() => Assert.Equal("1", run(fly(6)));

    [Fact]
    public void HittingAPipeOrFallingOutEndsTheRun()
    {
        run(fly(3));
        var pipe = pipes[0].transform.position;
        // The top pipe box sits 6 above its pipe, so this puts the bird exactly on it.
        logic.birb.transform.position = new Vector3(pipe.x, pipe.y + 6, 0);
        Program.command("1");
        Assert.Equal("Score : 0", Program.screen());
        Assert.Equal(0f, logic.birb.transform.position.y);
        Assert.False(logic.birb.activeInHierarchy || logic.pipeSpawner.activeInHierarchy);
        Assert.Empty(pipes);
        Assert.Equal("Score : 0", run(fly(3) + "100"));
    }

    [Fact]
    public void BestIsStoredOnFirstRunOnlyRaisedAndKept()
    {
        run("start\n100");
        Assert.True(PlayerPrefs.HasKey("high"));
        run(fly(6) + "100");
        run("start\n100");
        Assert.Equal("High Score: 1", run(""));
    }

    [Fact]
    public void RestartBeginsAFreshRun()
    {
        Assert.Equal("0", run(fly(3) + "100\nrestart"));
        Assert.True(logic.birb.activeInHierarchy);
        Assert.Empty(pipes);
    }

    [Fact]
    public void MenuReloadsTheSceneWithTheBest()
    {
        Assert.Equal("High Score: 1", run(fly(6) + "100\nmenu"));
        Assert.False(logic.birb.activeInHierarchy);
    }
}
