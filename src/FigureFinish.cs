using UnityEngine;

/// <summary>
/// Shows the win panel once the number of pieces placed equals the number of children of myPuzzl.
/// </summary>
public class FigureFinish : MonoBehaviour
{
    private int fullElement;
    /// <summary>
    /// Static, so all FigureFinish instances share one count; Start resets it when the scene
    /// (re)loads.
    /// </summary>
    public static int myElement;
    public GameObject myPuzzl;
    public GameObject myPanel;
    public GameObject winPanel;
    // Start is called before the first frame update
    void Start()
    {
        // Each direct child of myPuzzl is taken as one piece that must be placed; grandchildren
        // are not counted.
        fullElement = myPuzzl.transform.childCount;
        myElement = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // With zero children this is true on the first frame, so the panel appears at once.
        if (fullElement == myElement)
        {
            // Reset so the panel is activated a single time and a later run starts counting from
            // zero.
            myElement = 0;
            winPanel.SetActive(true);
        }
    }
    public static void Add2Element()
    {
        myElement++;
    }

}
