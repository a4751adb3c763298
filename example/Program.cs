// Plays the Unity engine's part for one scene of both puzzles: builds the objects in code, fills the
// scripts' fields as the inspector would, sends Start, then runs one drag for each input line
// `drag PIECE X Y` and prints the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// With the invariant culture, the X and Y words parse with a dot as the decimal point, and the
// printed coordinates use a dot too.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// These digits are trimmed off field names to get a part's kind, so "noForm9" and "noForm" both
// give "noForm".
char[] digits = "0123456789".ToCharArray();
// Every object made through Add is kept here in creation order, and Start and Update reach them in
// that order.
List<GameObject> scene = new List<GameObject>();
// Keys are "figure1", "figure2", "fish1" and "fish2", and the input's PIECE word must be one of
// them.
Dictionary<string, GameObject> pieces = new Dictionary<string, GameObject>();

GameObject Add(string name, float x, float y, GameObject parent = null)
{
    GameObject o = new GameObject(name);
    if (parent != null) o.transform.SetParent(parent.transform);
    o.transform.localPosition = new Vector2(x, y);
    scene.Add(o);
    return o;
}

// A parent with two pieces, and one set of objects named after the controller's fields that both
// pieces share: form to form6 at (100, 100) to (700, 100), noForm to noForm9 at (100, 300) to
// (1000, 300), the images blank.
(GameObject parent, Dictionary<string, GameObject> parts) Puzzle<T>(string name) where T : MonoBehaviour, new()
{
    GameObject parent = Add(name, 0, 0);
    FieldInfo[] fields = typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject)).ToArray();
    Dictionary<string, GameObject> parts = new Dictionary<string, GameObject>();
    foreach (FieldInfo field in fields)
    {
        string kind = field.Name.TrimEnd(digits);
        // An unnumbered name gets slot 1 and a numbered one its digit plus one, so "form3" gives x
        // = 100 * (3 + 1) = 400.
        float x = 100 * (kind == field.Name ? 1 : int.Parse(field.Name.Substring(kind.Length)) + 1);
        float y = kind == "form" ? 100 : 300;
        // Parts of the other kinds sit at the origin.
        parts[field.Name] = kind == "form" || kind == "noForm" ? Add(field.Name, x, y) : Add(field.Name, 0, 0);
    }
    for (int i = 1; i <= 2; i++)
    {
        // The pieces go under the parent so that its childCount counts them; "figure2" starts at
        // (200, -100).
        GameObject piece = pieces[name + i] = Add(name + i, 100 * i, -100, parent);
        T script = piece.AddComponent<T>();
        // Both scripts get the very same part objects, so whatever one piece turns on or off in
        // them, the other sees too.
        foreach (FieldInfo field in fields) field.SetValue(script, parts[field.Name]);
    }
    return (parent, parts);
}

// The win panels are made this way so that they start inactive, and SendMessage skips inactive
// objects.
GameObject Hidden(string name)
{
    GameObject o = Add(name, 0, 0);
    o.SetActive(false);
    return o;
}

var figure = Puzzle<FigeraController>("figure");
FigureFinish figureFinish = Add("figureFinish", 0, 0).AddComponent<FigureFinish>();
figureFinish.myPuzzl = figure.parent;
figureFinish.myPanel = Add("myPanel", 0, 0);
figureFinish.winPanel = Hidden("winPanel");

var fish = Puzzle<FishController>("fish");
FishFinish fishFinish = Add("fishFinish", 0, 0).AddComponent<FishFinish>();
fishFinish.myPuzzl = fish.parent;
fishFinish.myPanel = Add("myPanel", 0, 0);
fishFinish.winPanel = Hidden("winPanel");

void Frame()
{
    foreach (GameObject o in scene.ToArray()) o.SendMessage("Update");
    // Clearing the button makes GetMouseButtonDown true for exactly one frame per press.
    Input.mouseButtonDown = -1;
}

void Report(string name, Dictionary<string, GameObject> parts, int count, GameObject winPanel)
{
    string Shown(string kind)
    {
        GameObject[] all = parts.Where(p => p.Key.TrimEnd(digits) == kind).Select(p => p.Value).ToArray();
        return $"{kind} {all.Count(o => o.activeSelf)} of {all.Length} shown";
    }
    IEnumerable<string> places = pieces.Where(p => p.Key.TrimEnd(digits) == name).Select(p =>
        $"{p.Key} at ({p.Value.transform.position.x}, {p.Value.transform.position.y}) {(p.Value.activeSelf ? "shown" : "hidden")}");
    Console.WriteLine($"{name}: {string.Join(", ", places)}; count {count}; {Shown("Colorize")}, {Shown("show")}, " +
        $"{Shown("noColorize")}; win panel {(winPanel.activeSelf ? "shown" : "hidden")}");
}

// Start goes once to every object, after all fields are filled and before any input is read.
foreach (GameObject o in scene.ToArray()) o.SendMessage("Start");
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length != 4 || words[0] != "drag" || !pieces.TryGetValue(words[1], out GameObject piece)
        || !float.TryParse(words[2], out float x) || !float.TryParse(words[3], out float y))
    {
        Console.WriteLine($"usage: drag PIECE X Y, where PIECE is one of {string.Join(", ", pieces.Keys)}");
        continue;
    }
    // Pressing at the piece's own position gives a zero grab offset, so unless it snaps, the piece
    // lands exactly on (X, Y).
    Input.mousePosition = piece.transform.position;
    Input.mouseButtonDown = 0;
    piece.SendMessage("OnMouseDown");
    // The first frame sees the press and the second the move, and the frame after OnMouseUp lets
    // the finish scripts react before the report.
    Frame();
    Input.mousePosition = new Vector2(x, y);
    Frame();
    piece.SendMessage("OnMouseUp");
    Frame();
    Report("figure", figure.parts, FigureFinish.myElement, figureFinish.winPanel);
    Report("fish", fish.parts, FishFinish.myElement, fishFinish.winPanel);
}
