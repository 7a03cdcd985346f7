/*
 * Host.Run answers a command it cannot carry out with a text that says why, and loading a scene
 * missing from the table gives null and leaves only a trace line.
 */
using UnityEngine;
using Xunit;

public class HostTests
{
    [Fact]
    public void Host_says_why_it_cannot_take_a_command_and_goes_on()
    {
        Play.Load("Stage01");
        Assert.StartsWith("no Nothing in scene", Host.Run("Nothing.OnBtn 1"));
        Assert.StartsWith("no method OnNothing", Host.Run("InputSt01.OnNothing"));
        Assert.StartsWith("bad number", Host.Run("InputSt01.OnBtn one"));
        Assert.StartsWith("unknown command", Host.Run("jump"));
        Assert.Null(Host.Run("load Title"));
        Assert.Contains("scene Title is not in the table: it is empty", Engine.TakeTrace());
    }
}
