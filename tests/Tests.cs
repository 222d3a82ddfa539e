/*
 * Plays the game through Program.Run and checks the status text it returns. xUnit builds a new
 * Tests instance for each case, so the constructor resets the static game clock and reloads scene
 * 0 before every run. A case's input lines are separated by '|' and run in order. Only the status
 * from the last line is checked, and it must contain the expected fragment, so earlier lines act
 * purely as setup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Tests
{
    public Tests()
    {
        Time.time = 0f;
        Program.Load();
    }

    [Theory]
    [InlineData("a", "nose (0.00, 1.00, 0.00)")]
    [InlineData("space 30|a 10", "nose (-0.34, 0.94, 0.00) sound none []")]
    [InlineData("space 30|d 10", "nose (0.34, 0.94, 0.00)")]
    [InlineData("space 30|a 10|space 20", "rocket (-0.05, 1.21, 0.00) nose (-0.34, 0.94, 0.00) sound mainEngine [L R] camera (-0.05, 1.21, -20.00)")]
    [InlineData("hit Friendly", "sound none []")]
    [InlineData("hit Finish|hit Rock|45", "scene 0 rocket (0.00, 0.00, 0.00) nose (0.00, 1.00, 0.00) sound levelWin [win]")]
    [InlineData("hit Finish|55", "scene 1 rocket")]
    [InlineData("space 30|hit Rock|45", "sound crash [crash]")]
    [InlineData("LoadNextScene|space 30|hit Rock|55", "scene 1 rocket (0.00, 0.00, 0.00)")]
    [InlineData("50", "obstacle (0.00, 0.00, 0.00) facing (0.00, 0.00, -1.00)")]
    [InlineData("100", "obstacle (90.00, 0.00, 0.00) facing (0.00, 0.00, 1.00)")]
    [InlineData("LoadNextScene|LoadNextScene|LoadNextScene", "scene 2")]
    [InlineData("LoadNextScene|LoadNextScene|LoadFirstScene", "scene 0 rocket")]
    public void TypedLinesPlayTheGame(string lines, string expected)
    {
        Assert.Contains(expected, lines.Split('|').Aggregate("", (status, line) => Program.Run(line)));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Program.Run("Quit");
        Assert.True(Application.hasQuit);
    }
}
