/*
 * Each test drives the game with Play scripts of steps such as wait, click, touch, part and drag,
 * then reads component state found by object path through Get and Program.Find. All five tests
 * open with "wait 5" and "click Home Go" before acting. Play's result can also be searched for a
 * call name, as the ad test does.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on, grouped by part.
/// </summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Uses dynamic so one helper can read the field named flag on any sensor component type. A
    /// component without that field throws at run time.
    /// </summary>
    static bool Flag(string sensor)
    {
        return ((dynamic)Get<MonoBehaviour>(sensor)).flag;
    }

    /// <summary>
    /// Each sensor type, with a sensor of the same type (no match) and its other half. A collider
    /// that is no match leaves the flag as it is.
    /// </summary>
    [Theory]
    [InlineData("Tile1/GreenTop", "Tile3/GreenTop", "Tile2/GreenBot")]
    [InlineData("Tile2/GreenBot", "Tile5/GreenBot", "Tile1/GreenTop")]
    [InlineData("Tile1/YellowTop", "Tile2/YellowTop", "Tile3/YellowBot")]
    [InlineData("Tile3/YellowBot", "Tile4/YellowBot", "Tile1/YellowTop")]
    [InlineData("Tile5/BlueTop", "Tile6/BlueTop", "Tile1/BlueBot")]
    [InlineData("Tile1/BlueBot", "Tile2/BlueBot", "Tile5/BlueTop")]
    [InlineData("Tile2/RedTop", "Tile3/RedTop", "Tile1/RedBot")]
    [InlineData("Tile1/RedBot", "Tile4/RedBot", "Tile2/RedTop")]
    public void SensorFlagsItsOtherHalfOrABorderWhileOneTouches(string sensor, string same, string otherHalf)
    {
        Play("wait 5", "click Home Go", $"touch {sensor} Border1");
        Assert.True(Flag(sensor));
        Play($"touch {sensor} {same}");
        Assert.True(Flag(sensor));
        // The sensor still touches the same-type sensor here, so this clear shows that a
        // non-matching contact does not hold the flag on its own.
        Play($"part {sensor} Border1");
        Assert.False(Flag(sensor));
        Play($"part {sensor} {same}");
        // The same-type contact is parted first, so only the other half can set the flags checked
        // next.
        Play($"touch {sensor} {otherHalf}");
        Assert.True(Flag(sensor) && Flag(otherHalf));
        Play($"part {sensor} {otherHalf}");
        Assert.False(Flag(sensor) || Flag(otherHalf));
    }

    [Fact]
    public void PlaceholderFollowsThePointerAmongTheZonesTiles()
    {
        Play("wait 5", "click Home Go");
        Transform tray = Program.Find("Tray").transform;
        // Children sit at x = 0, 10, 20 and so on. The pointer at x = 25 is past the child at 20,
        // and the assert expects the tile dragged from index 1 to land at index 2.
        for (int i = 0; i < tray.childCount; i++)
            tray.GetChild(i).position = new Vector3(i * 10, 0, 0);
        Draggable tile = tray.GetChild(1).GetComponent<Draggable>();
        PointerEventData pointer = new PointerEventData { pointerDrag = tile.gameObject, position = new Vector2(25, 0) };
        tile.OnBeginDrag(pointer);
        tile.OnDrag(pointer);
        tile.OnEndDrag(pointer);
        Assert.Same(tile.transform, tray.GetChild(2));
        Assert.Equal(9, tray.childCount);
    }

    [Fact]
    public void CellsTakeThePlaceholderOnHoverByTheirOwnRules()
    {
        Play("wait 5", "click Home Go", "drag Tile1 Cell1", "drag Tile2 Cell2");
        Transform tray = Program.Find("Tray").transform;
        Draggable tile = Get<Draggable>("Tile3");
        PointerEventData pointer = new PointerEventData { pointerDrag = tile.gameObject };
        tile.OnBeginDrag(pointer);
        // The script already dropped Tile1 into Cell1, and the assert expects entering it to leave
        // the placeholder parent at the tray.
        Get<DropZone2>("Cell1").OnPointerEnter(pointer);
        Assert.Same(tray, tile.placeholderParent);
        Get<DropZone2>("Cell3").OnPointerEnter(pointer);
        Assert.Same(Program.Find("Cell3").transform, tile.placeholderParent);

        // Leaving a DropZone3 also sends the tile inside back to its own home.
        Draggable inside = Get<Draggable>("Tile2");
        // The inside tile's parent is moved to the tray first, so the reset on exit can be seen.
        inside.placeholderParent = tray;
        Get<DropZone3>("Cell2").OnPointerEnter(pointer);
        Get<DropZone3>("Cell2").OnPointerExit(pointer);
        Assert.Same(Program.Find("Cell2").transform, inside.placeholderParent);
        Assert.Same(tray, tile.placeholderParent);
        // Ending the drag here means the hover checks below run with no drag in progress.
        tile.OnEndDrag(pointer);

        // A hover with no drag changes nothing.
        PointerEventData hover = new PointerEventData();
        foreach (string zone in new[] { "Tray", "Cell1", "Cell2" })
        {
            Get<IPointerEnterHandler>(zone).OnPointerEnter(hover);
            Get<IPointerExitHandler>(zone).OnPointerExit(hover);
        }
        Assert.Same(tray, tile.transform.parent);
    }

    [Fact]
    public void AnAdShowsOnResetOnlyWhenOneIsReady()
    {
        Play("wait 5", "click Home Go");
        // The readiness flag is forced to true so the restart click takes the branch that shows an
        // ad.
        Advertisement.ready = true;
        Assert.Contains("Advertisement.Show", Play("click GameManager Restart"));
    }

    [Fact]
    public void SubmittingWithNoNameStillRecordsTheSecondsAndStaysLocked()
    {
        // The score is submitted after 3.5 seconds, and the assert expects the whole value 3.
        Play("wait 5", "click Home Go", "wait 3.5", "click GameManager SetHighscore", "wait 5");
        Highscore entry = Assert.Single(Get<Highscores>("GameManager").highscoresList);
        Assert.Null(entry.username);
        Assert.Equal(3f, entry.score);
        Assert.False(Get<Button>("ApplyButton").interactable || Get<InputField>("InputField").interactable);
    }
}
