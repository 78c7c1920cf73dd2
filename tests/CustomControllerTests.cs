using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CustomControllerTests
{
    /// <summary>
    /// Aggregate passes each Input's returned controller to the next line, so Run(c, "5", "Next")
    /// runs 320 frames, then clicks Next on the same controller.
    /// </summary>
    static CustomController Run(CustomController controller, params string[] lines) =>
        lines.Aggregate(controller, Program.Input);

    static string Printed(Action action)
    {
        // The old writer is restored in finally, so an action that throws still leaves the console
        // as it found it for later tests.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }

    /// <summary>
    /// Found anew on each use, since a reload clears the scene and builds a new truck.
    /// </summary>
    static Transform Truck => GameObject.FindGameObjectWithTag("Truck").transform;

    static string[] Shown(CustomController controller) =>
        controller.Paths.Where(p => p.activeSelf).Select(p => p.name).ToArray();

    [Fact]
    public void AwakePutsTheTruckAtTheLevelsSpotAndShowsItsRoute()
    {
        CustomController controller = Program.Play(3);
        Assert.Equal(new Vector3(463, 3, 182), Truck.position);
        Assert.Equal(-23, Truck.rotation.eulerAngles.y);
        Assert.Equal(new[] { "Path3" }, Shown(controller));

        // A spot outside the twenty falls back to the twentieth.
        LevelManager.Instance.currentLevel.position = (PlayerPosition)20;
        // The edited level object stays in LevelManager.Instance across the reload, so the new
        // controller reads the out-of-range spot, one past Position20.
        controller = Run(controller, "Restart");
        Assert.Equal(new Vector3(924, 3.54f, 46.04f), Truck.position);
        Assert.Equal(4.2f, Truck.rotation.eulerAngles.y);
        Assert.Equal(new[] { "Path20" }, Shown(controller));
    }

    [Fact]
    public void TheCountdownTurnsRedInTheLastTenSecondsAndEndsInTheLossDialog()
    {
        CustomController controller = Program.Play(2);
        // Level 2 allows 60 + 10 * 1 = 70 seconds, shown as minutes and seconds.
        Assert.Equal("01 : 10", controller.timeText.text);
        Assert.NotEqual(Color.red, controller.timeText.color);

        // 70 - 59.5 leaves 10.5 seconds, which the test expects to read "00 : 10".
        Run(controller, "59.5");
        Assert.Equal("00 : 10", controller.timeText.text);
        Assert.NotEqual(Color.red, controller.timeText.color);
        Run(controller, "1");
        Assert.Equal("00 : 09", controller.timeText.text);
        Assert.Equal(Color.red, controller.timeText.color);
        Assert.False(controller.loseDialog.activeSelf);

        Run(controller, "9.5");
        Assert.True(controller.loseDialog.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TheCountdownStandsStillWhilePausedAndOnceTheLevelIsFinished()
    {
        // Pausing sets timeScale to 0, so the 30 seconds of frames carry no deltaTime and 70 - 5
        // stays on screen.
        CustomController controller = Run(Program.Play(2), "5", "paused", "30");
        Assert.Equal("01 : 05", controller.timeText.text);

        Run(controller, "Resume");
        controller.isFinishedLevel = true;
        Run(controller, "30");
        Assert.Equal("01 : 05", controller.timeText.text);
    }

    [Fact]
    public void PauseAndResumeOpenAndCloseTheDialogAndStopAndRunTime()
    {
        CustomController controller = Program.Play(1);
        Assert.Contains("click", Printed(() => Run(controller, "paused")));
        Assert.True(controller.pauseDialog.activeSelf);
        Assert.Equal(0, Time.timeScale);

        Assert.Contains("click", Printed(() => Run(controller, "Resume")));
        Assert.False(controller.pauseDialog.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RestartShowsTheOverlayAndStartsTheLevelOverFromItsFullTime()
    {
        // The loading overlay is checked on the old controller, since Restart hands back a new
        // one.
        CustomController before = Run(Program.Play(1), "20", "paused");
        CustomController after = Run(before, "Restart");
        Assert.True(before.loading.activeSelf);
        Assert.Equal("01 : 00", after.timeText.text);
        Assert.False(after.pauseDialog.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Theory]
    [InlineData("MainMenu", true)]
    [InlineData("Exit", false)]
    public void MainMenuAndExitLoadSceneZeroWithTimeRunning(string button, bool clicks)
    {
        CustomController controller = Run(Program.Play(1), "paused");
        // Assigned inside the lambda so the null that Run returns after leaving scene 2 reaches
        // the assertion.
        string printed = Printed(() => controller = Run(controller, button));
        Assert.Null(controller);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(clicks, printed.Contains("click"));
    }

    [Fact]
    public void NextPlaysTheFollowingLevelFromItsOwnSpotAndTime()
    {
        CustomController controller = Run(Program.Play(3), "5", "Next");
        Assert.Equal(4, LevelManager.Instance.currentLevel.LevelNumber);
        Assert.Equal(new Vector3(683, 3.54f, 38), Truck.position);
        Assert.Equal(new[] { "Path4" }, Shown(controller));
        // Level 4 allows 60 + 10 * 3 = 90 seconds.
        Assert.Equal("01 : 30", controller.timeText.text);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void TheCameraButtonSwitchesBetweenTheMainAndTheTopCamera()
    {
        CustomController controller = Run(Program.Play(1), "TopCameraView");
        Assert.True(controller.TopCamera.activeSelf);
        Assert.False(controller.MainCamera.activeSelf);

        Run(controller, "TopCameraView");
        Assert.True(controller.MainCamera.activeSelf);
        Assert.False(controller.TopCamera.activeSelf);

        // With neither camera active, the button is expected to print a message containing
        // "Nothing" and turn no camera on.
        controller.MainCamera.SetActive(false);
        Assert.Contains("Nothing", Printed(() => Run(controller, "TopCameraView")));
        Assert.False(controller.MainCamera.activeSelf || controller.TopCamera.activeSelf);
    }
}
