/*
 * The tests drive the host frame by frame through xUnit, matching each printed summary against a
 * regular expression. The host's state is static, so each run resets the pending scene, the quit
 * flag and the cursor before its first frame loads the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Jobs
{
    /// <summary>
    /// The pattern accepts a Player at any one of three positions.
    /// </summary>
    const string spawned = @"Player \((0, 25, 0|-181, 65, 133|118, 52, 344)\)";

    // A row a job: the scene, whether the game quits, then input lines, each with a pattern for what it prints.
    [Theory]
    [InlineData("Start Menu", true, "", "", "click Start", "0.5", "click Exit", "", "click Start", "", "", "^Loading")]
    [InlineData("Loading", false, "", "", "", "^Tower")]
    [InlineData("Level", false, "", spawned + ".* Locked")]
    [InlineData("Level", false, "mouse 0.4 0", "", "space", @"lastJump \(1.74, 8, 9.85\) 1", "space", "noJump", "space", @"9.85\) 2",
        "hit Prism", "noJump", "hit Tower", "fullJumps")]
    [InlineData("Level", false, "mouse 2 3.6", "", "mouse 0 0.4", @"\(0, 50, 0\) full.* \(-90, 0, 0\)")]
    [InlineData("Level", false, "", @"\) off", "hit Tower", @"\) on", "leave Tower", @"\) off")]
    [InlineData("Level", false, "at 0 -6 0", "", "", spawned)]
    [InlineData("Level", false, "enter Prism", @"22.5\) 1", "", "", "", "", "", "Screen [^|]* 1 ", "", "^Start")]
    [InlineData("Level", true, "", "^(?!.*Exit Menu)", "escape", "Exit Menu.* None", "click No", "^(?!.*Exit Menu).* Locked", "click Yes", "")]
    public void Job(string scene, bool quits, params string[] steps)
    {
        SceneManager.requested = scene;
        Application.quit = false;
        Cursor.lockState = CursorLockMode.None;
        for (int i = 0; i < steps.Length; i += 2)
        {
            // Even steps are input and odd steps are patterns, an unanchored pattern may match
            // anywhere in the line, and an empty one matches every frame.
            Assert.Matches(steps[i + 1], Host.Frame(steps[i]));
        }
        Assert.Equal(quits, Application.quit);
    }

    [Fact]
    public void PrismIgnoresOtherTags()
    {
        Host.Load("Level");
        Host.Find("Prism").SendMessage("OnTriggerEnter", Host.Find("Tower").GetComponent<Collider>());
        // Prism has no renderer or rigidbody, so its angles are followed directly by its play
        // count, which is expected to stay 0.
        Assert.Contains("22.5) 0", Host.Frame(""));
    }
}
