/*
 * Walks the tutorial screens and checks the Animator trigger that each tap sets on the button's
 * "Image" child: "solve" for a tap in the expected order and "wrong" otherwise.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
    static string Tap(string button)
    {
        Host.Click(button);
        return GameObject.Find(button).transform.FindChild("Image").GetComponent<Animator>().lastTrigger;
    }

    [Fact]
    public void EachScreenMovesOnAfterASolveAndTheLastOneWantsItsOrder()
    {
        Host.Enter("Menu");
        Host.Click("Tutorial");
        Host.Wait(Host.frame);
        Assert.Equal("Tutorial1", Host.level);
        foreach (string next in new[] { "Tutorial2", "Tutorial3", "Tutorial4" })
        {
            Host.Click("Shape");
            Host.Wait(Host.settle);
            Assert.Equal(next, Host.level);
        }

        // The last screen wants 1, then 2, then Shape. A wrong tap leaves progress as it was, so
        // after Shape fails, 2 still solves.
        Assert.Equal("wrong", Tap("2"));
        Assert.Equal("wrong", Tap("Shape"));
        Assert.Equal("solve", Tap("1"));
        Assert.Equal("wrong", Tap("Shape"));
        Assert.Equal("solve", Tap("2"));
        Assert.Equal("solve", Tap("Shape"));
        Host.Wait(Host.settle);
        Assert.Equal("Menu", Host.level);
    }

    [Fact]
    public void TheTutorialTimerReturnsToTheMenuAfterTenSeconds()
    {
        Host.Enter("Tutorial2");
        // The screen should still be showing at 9.5 s and gone by 10.5 s, which brackets the
        // ten-second limit.
        Host.Wait(9.5f);
        Assert.Equal("Tutorial2", Host.level);
        Host.Wait(1);
        Assert.Equal("Menu", Host.level);
    }
}
