using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
    internal static Player StartGame()
    {
        Host.Start();
        Host.Command("click Play");
        Host.Command("wait 3");
        ClearAround();
        return GameObject.Find("Player").GetComponent<Player>();
    }

    // Takes away what the random world or the timed spawns put near the player, so that nothing
    // stands in the view's way.
    internal static void ClearAround()
    {
        var player = GameObject.Find("Player");
        foreach (var o in Engine.Objects.Where(o => o.name.EndsWith("(Clone)") && Vector3.Distance(o.transform.position, player.transform.position) < 20))
        {
            Object.Destroy(o);
        }
    }

    [Fact]
    public void AttackModeLastsWhileTheLeftButtonIsHeld()
    {
        var player = StartGame();
        Host.Command("hold Mouse0 0.5");
        Assert.True(player.AtackMode);
        Host.Command("wait 0.1");
        Assert.False(player.AtackMode);
    }

    [Fact]
    public void AJumpWithASavedBoostSpendsOneAndRisesHigher()
    {
        var player = StartGame();
        Host.Command("press Space");
        Host.Command("wait 0.25");
        float plain = player.transform.position.y;
        Host.Command("wait 2");
        Assert.Equal(1f, player.transform.position.y);

        PlayerPrefs.SetInt("boost_jump", 2);
        Host.Command("press Space");
        Host.Command("wait 0.25");
        Assert.Equal(1, PlayerPrefs.GetInt("boost_jump"));
        Assert.True(player.transform.position.y > plain + 1);
    }
}
