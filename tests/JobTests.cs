/*
 * Drives the example Scene with scripted input lines and checks the screen text each frame leaves.
 * Keys move the player by velocity times the 0.02 fixed step, and crossing the 1.25 radius around
 * the origin sends the trigger messages. AtComputer gives the tests a shared start inside that
 * range.
 */
using Xunit;

//each job played through the example's scene and frame step
public class JobTests
{
    /// <summary>
    /// AtComputer's eight d frames each add 0.1 to x, taking it from -2.00 to -1.20, the first
    /// position within 1.25 of the computer.
    /// </summary>
    private const string atComputer = "player (-1.20, 0.00) icon ";

    //feeds the lines as frames and returns the screen after the last one
    private static string Play(Scene scene, params string[] lines)
    {
        // Starting from Screen gives a meaningful result even when no lines are passed.
        string screen = scene.Screen();
        foreach (string line in lines) screen = scene.Frame(line);
        return screen;
    }

    //walks from the start into the computer's range
    private static Scene AtComputer()
    {
        Scene scene = new Scene();
        // The closing empty frame holds no keys, and atComputer shows the player still at -1.20
        // after it.
        Play(scene, "d", "d", "d", "d", "d", "d", "d", "d", "");
        return scene;
    }

    [Fact]
    public void WalkingMovesAtPlayerSpeedWithDiagonalsNormalized()
    {
        Scene scene = new Scene();
        Assert.Equal("player (-1.90, 0.00) icon hidden computer ComputerSleep", Play(scene, "right"));
        Play(scene, "w a");
        // One right frame moves -2.00 to -1.90, so speed is 0.1 / 0.02 = 5. The diagonal is
        // normalized to about 0.7071 on each axis, so each axis moves 5 * 0.02 * 0.7071 ≈ 0.0707.
        Assert.Equal(-1.9 - 0.0707, scene.playerPosition.x, 3);
        Assert.Equal(0.0707, scene.playerPosition.y, 3);
        Assert.Equal("player (-1.97, 0.07) icon hidden computer ComputerSleep", Play(scene, ""));
    }

    [Fact]
    public void PromptShowsOnlyInComputerRange()
    {
        Scene scene = AtComputer();
        Assert.Equal(atComputer + "shown computer ComputerSleep", scene.Screen());
        // Stepping to -1.30 leaves the radius, which sends the exit message and hides the icon,
        // and e pressed out of range changes nothing.
        Assert.Equal("player (-1.30, 0.00) icon hidden computer ComputerSleep", Play(scene, "a", ""));
        Assert.Equal("player (-1.30, 0.00) icon hidden computer ComputerSleep", Play(scene, "e"));
    }

    [Fact]
    public void FirstTalkStopsThePlayerAndStepsThroughTheBeginningDialogue()
    {
        Scene scene = AtComputer();
        Play(scene, "d");
        string talking = "player (-1.10, 0.00) icon hidden computer ComputerActive";
        Assert.Equal(talking + " | player: W-w-where am I?", Play(scene, "e"));
        Assert.Equal(talking + " | computer: Hey there! I’m Panandroid.", Play(scene, "d space"));
        //e during a talk does not start another
        Assert.Equal(talking + " | computer: Hey there! I’m Panandroid.", Play(scene, "e"));
        string choose = talking + " | computer: Aha! You don’t remember? Well then I guess you get to choose.";
        // The frame that sends an empty name still ends with the name box shown.
        Assert.Equal(choose + " | name box", Play(scene, "space", "space", "space", "", "name "));
        //space on the name step waits for a name
        Assert.Equal(choose + " | name box", Play(scene, "space"));
        Assert.Equal(choose, Play(scene, "name Ada"));
        Assert.Equal(talking + " | player: Well I guess you can call me Ada from now on!", Play(scene, "space"));
        Assert.Equal(talking, Play(scene, "space", "space", "space"));
        Assert.Equal("player (-1.00, 0.00) icon shown computer ComputerSleep", Play(scene, "d"));
    }

    [Fact]
    public void LaterTalksReplayTheShortLine()
    {
        Scene scene = AtComputer();
        Play(scene, "e", "space", "space", "space", "space", "name Ada", "space", "space", "space", "space", "");
        string replay = atComputer + "hidden computer ComputerActive | computer: Nothin' new here.";
        Assert.Equal(replay, Play(scene, "e"));
        Assert.Equal(atComputer + "hidden computer ComputerActive", Play(scene, "space"));
        Assert.Equal(replay, Play(scene, "", "e"));
    }
}
