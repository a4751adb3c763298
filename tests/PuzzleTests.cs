/*
 * Runs the same three drag scenarios against both puzzle variants: a drop on a form slot, a drop
 * on a noForm slot, and a two-piece puzzle reaching its win panel. The generic base builds objects
 * with Make, fills the script fields and sends Start through Piece, and moves the mouse and sends
 * mouse messages through Drag. Each subclass ties Count to its finish class's static myElement and
 * says whether a placed piece stays active. Because the counter keeps its value between tests,
 * every test sets Count before it starts.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Input and the counts are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the engine's part for one puzzle variant: builds the objects, fills every public
/// GameObject field as the inspector would, and drives the scripts only through SendMessage and
/// Input.
/// </summary>
public abstract class PuzzleTests<TPiece, TFinish>
    where TPiece : MonoBehaviour, new()
    where TFinish : MonoBehaviour, new()
{
    /// <summary>
    /// The variant's static placed-piece counter, which is shared by every piece and every test.
    /// </summary>
    protected abstract int Count { get; set; }
    /// <summary>
    /// Whether a piece stays active after it snaps onto a form slot: true for figures, false for
    /// fish.
    /// </summary>
    protected abstract bool PlacedPieceShown { get; }

    /// <summary>
    /// Objects made here belong to no scene list, so only the objects passed to Frame get Update.
    /// </summary>
    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.SetParent(parent.transform);
        o.transform.localPosition = new Vector2(x, y);
        return o;
    }

    static FieldInfo[] ObjectFields<T>()
    {
        return typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject)).ToArray();
    }

    // Each field gets its own object, far from the others and from where the pieces go.
    static TPiece Piece(GameObject o)
    {
        // The i-th field's object goes to (5000 + 100 * i, 5000), for example the third to (5200,
        // 5000), so no slot is near a drag until a test moves one.
        TPiece piece = o.AddComponent<TPiece>();
        FieldInfo[] fields = ObjectFields<TPiece>();
        for (int i = 0; i < fields.Length; i++)
            fields[i].SetValue(piece, Make(fields[i].Name, 5000 + 100 * i, 5000));
        // Start is sent only once every field has been filled.
        o.SendMessage("Start");
        return piece;
    }

    static GameObject Field(object script, string name)
    {
        return (GameObject)script.GetType().GetField(name).GetValue(script);
    }

    static GameObject[] Fields(object script, string prefix)
    {
        // The comparison is exact after trimming digits, so "Colorize" matches Colorize, Colorize1
        // and so on but not noColorize1.
        return ObjectFields<TPiece>().Where(f => f.Name.TrimEnd("0123456789".ToCharArray()) == prefix)
            .Select(f => (GameObject)f.GetValue(script)).ToArray();
    }

    static void Frame(params GameObject[] scene)
    {
        foreach (GameObject o in scene) o.SendMessage("Update");
        // Clearing the button makes GetMouseButtonDown true only in the first frame after a press.
        Input.mouseButtonDown = -1;
    }

    /// <summary>
    /// No frame follows OnMouseUp, so a test that needs the finish script to react must call Frame
    /// on that object itself.
    /// </summary>
    static void Drag(GameObject piece, float fromX, float fromY, float toX, float toY, int button = 0)
    {
        Input.mousePosition = new Vector2(fromX, fromY);
        Input.mouseButtonDown = button;
        piece.SendMessage("OnMouseDown");
        Frame(piece);
        Input.mousePosition = new Vector2(toX, toY);
        Frame(piece);
        piece.SendMessage("OnMouseUp");
    }

    static void AssertAt(GameObject o, float x, float y)
    {
        Assert.Equal((x, y), (o.transform.localPosition.x, o.transform.localPosition.y));
    }

    [Fact]
    public void DropOnFormSlotPlacesCountsAndColoursThePiece()
    {
        Count = 0;
        GameObject o = Make("piece", 0, 0);
        TPiece piece = Piece(o);
        // With every other slot left near 5000, form3 is the only slot a drag near the origin can
        // reach.
        Field(piece, "form3").transform.localPosition = new Vector2(100, 50);

        // Grabbed 5 units off its origin, the piece keeps that offset: (126, 55) puts it at (121, 50).
        Drag(o, 5, 5, 126, 55);
        AssertAt(o, 121, 50);
        Assert.Equal(0, Count);
        Assert.All(Fields(piece, "Colorize"), c => Assert.False(c.activeSelf));

        // The grab offset of (5, 5) puts the piece at (120, 30), close enough to (100, 50) to snap
        // there.
        Drag(o, 126, 55, 125, 35);
        AssertAt(o, 100, 50);
        Assert.Equal(1, Count);
        Assert.Equal(PlacedPieceShown, o.activeSelf);
        Assert.All(Fields(piece, "Colorize"), c => Assert.True(c.activeSelf));
        Assert.All(Fields(piece, "show"), s => Assert.False(s.activeSelf));

        // The piece must stay placed; for fish the piece is inactive, so this drag's messages
        // never reach it.
        Drag(o, 100, 50, 300, 300);
        AssertAt(o, 100, 50);
        Assert.Equal(1, Count);
    }

    [Fact]
    public void DropOnNoFormSlotSnapsWithoutCountingAndTheRestLeaveThePiece()
    {
        Count = 0;
        GameObject o = Make("piece", 0, 0);
        TPiece piece = Piece(o);
        Field(piece, "noForm1").transform.localPosition = new Vector2(300, 300);

        // With button 1, GetMouseButtonDown(0) is false in the press frame, so the drag is
        // expected to leave the piece where it is.
        Drag(o, 0, 0, 50, 50, button: 1);
        AssertAt(o, 0, 0);

        // (50, 50) is far from every slot, so the piece stays there and noColorize1 stays hidden.
        Drag(o, 0, 0, 50, 50);
        AssertAt(o, 50, 50);
        Assert.False(Field(piece, "noColorize1").activeSelf);

        // The grab offset is zero, and the drop at (310, 290) snaps to noForm1 at (300, 300)
        // without counting.
        Drag(o, 50, 50, 310, 290);
        AssertAt(o, 300, 300);
        Assert.True(Field(piece, "noColorize1").activeSelf);
        Assert.Equal(0, Count);

        // A piece on a noForm slot can still be dragged off again.
        Drag(o, 300, 300, 400, 400);
        AssertAt(o, 400, 400);
    }

    [Fact]
    public void WinPanelShowsOnceEveryChildOfThePuzzleIsPlaced()
    {
        // Left over from a piece placed before the scene was reloaded: Start must clear it.
        Count = 1;
        GameObject puzzle = Make("puzzle", 0, 0);
        GameObject[] pieces = { Make("piece1", 0, 0, puzzle), Make("piece2", 0, 0, puzzle) };
        // Each Piece call makes its own form object, and both are moved to (100, 100), where each
        // drag drops.
        foreach (GameObject o in pieces) Field(Piece(o), "form").transform.localPosition = new Vector2(100, 100);
        GameObject finishObject = Make("finish", 0, 0);
        TFinish finish = finishObject.AddComponent<TFinish>();
        GameObject winPanel = Make("winPanel", 0, 0);
        winPanel.SetActive(false);
        typeof(TFinish).GetField("myPuzzl").SetValue(finish, puzzle);
        typeof(TFinish).GetField("myPanel").SetValue(finish, Make("myPanel", 0, 0));
        typeof(TFinish).GetField("winPanel").SetValue(finish, winPanel);
        // Start runs only after myPuzzl, myPanel and winPanel are set.
        finishObject.SendMessage("Start");

        Drag(pieces[0], 0, 0, 100, 100);
        // Drag never updates the finish object, so it gets its own frame before the panel is
        // checked.
        Frame(finishObject);
        Assert.False(winPanel.activeSelf);
        // The count is 1 after one placement, not 2, which shows that Start cleared the leftover
        // 1.
        Assert.Equal(1, Count);

        Drag(pieces[1], 0, 0, 100, 100);
        Frame(finishObject);
        Assert.True(winPanel.activeSelf);
        // Once the panel is shown, the counter is expected to be back at 0.
        Assert.Equal(0, Count);
    }
}

public class FigureTests : PuzzleTests<FigeraController, FigureFinish>
{
    protected override int Count
    {
        get { return FigureFinish.myElement; }
        set { FigureFinish.myElement = value; }
    }

    protected override bool PlacedPieceShown
    {
        get { return true; }
    }
}

public class FishTests : PuzzleTests<FishController, FishFinish>
{
    protected override int Count
    {
        get { return FishFinish.myElement; }
        set { FishFinish.myElement = value; }
    }

    protected override bool PlacedPieceShown
    {
        get { return false; }
    }
}
