/*
 * Load resets the static scene, so each test starts fresh. The helper puts the load screen at
 * index 0 and the screen after command i at index i. Assertions read the plant count, oxygen,
 * placeholder and icon text that Example.Play prints.
 */
using System.Linq;
using Xunit;

// Each test plays commands on the example's scene and reads the screens.
public class GameTests
{
    static string[] Play(params string[] commands) => commands.Select(Example.Play).Prepend(Example.Load()).ToArray();

    /// <summary>
    /// Before any input, plant1 is on the placeholder at the origin, its icon is gray and plant2's
    /// is white.
    /// </summary>
    [Fact]
    public void StartSelectsPlant1() =>
        Assert.EndsWith("plant1 white at 0 0 | plant1 icon 1.00 gray | plant2 icon 1.00 white", Play()[0]);

    [Fact]
    public void KeysSwapTheSelection()
    {
        // After r comes screens[1]; after q, screens[2] must equal the load screen.
        string[] screens = Play("r", "q");
        Assert.EndsWith("plant2 white at 0 0 | plant1 icon 1.00 white | plant2 icon 1.00 gray", screens[1]);
        Assert.Equal(screens[0], screens[2]);
    }

    [Fact]
    public void ClickPlantsButNotOverTheUI()
    {
        // The uiclick press lands over the UI and plants nothing; the plain click plants, leaving
        // plant1's icon just above empty.
        string[] screens = Play("uiclick", "click");
        Assert.StartsWith("plants 0", screens[1]);
        Assert.Matches("^plants 1 .* plant1 icon 0.01 gray", screens[2]);
    }

    [Fact]
    public void CooldownBlocksPlantingUntilTheIconIsFull()
    {
        // The first plant goes in at 0.03125 s, so it is ready at 3.03125 s; the second click
        // comes at about 2.09 s and is refused, and the third at 3.125 s succeeds.
        string[] screens = Play("click", "move 3 0", "wait 2", "click", "wait 1", "click");
        Assert.StartsWith("plants 1", screens[4]);
        Assert.Contains("plant1 icon 1.00", screens[5]);
        Assert.StartsWith("plants 2", screens[6]);
    }

    [Fact]
    public void PlaceholderFollowsTheMouseAndTurnsRedOverAPlant()
    {
        // Both colliders have radius 0.5, so circles overlap under distance 1: at 2 3 the
        // placeholder sits on the plant (red, refused), and at 4 3, distance 2, it is white and
        // plants.
        string[] screens = Play("move 2 3", "click", "r", "click", "move 4 3", "click");
        Assert.Matches("^plants 1 .* placeholder plant2 red at 2 3", screens[4]);
        Assert.Matches("^plants 2 .* placeholder plant2 white at 4 3", screens[6]);
    }

    [Fact]
    public void PlantsRaiseTheOxygenUpTo100AndTheBackgroundFollows()
    {
        // Plant1 adds 1 per second, so 320 frames give exactly 10; the next 100 seconds hit the
        // cap of 100.
        string[] screens = Play("click", "wait 10", "wait 100");
        Assert.Contains("oxygen 10 | background alpha 0.1 |", screens[2]);
        Assert.Contains("oxygen 100 | background alpha 1 |", screens[3]);
    }

    [Fact]
    public void DamageRemovesPlantsAtZeroHealth()
    {
        // The plant1 oxygen totals 0.09375 before plant2 arrives; damage 3 removes plant1, then 33
        // frames of plant2 at rate 2 give 0.09375 + 2.0625 = 2.15625.
        string[] screens = Play("click", "move 3 0", "r", "click", "damage 3", "wait 1");
        Assert.StartsWith("plants 2 | oxygen 0.09 |", screens[4]);
        Assert.StartsWith("plants 1 | oxygen 2.16 |", screens[6]);
    }
}
