using UnityEngine;

/// <summary>
/// Shows the win panel when the placed-piece count matches the number of children of myPuzzl.
/// </summary>
public class FishFinish : MonoBehaviour
{
    private int fullElement;
    /// <summary>
    /// Static: shared by all FishFinish instances; Start resets it when the scene (re)loads.
    /// </summary>
    public static int myElement;
    public GameObject myPuzzl;
    public GameObject myPanel;
    public GameObject winPanel;
    // Start is called before the first frame update
    void Start()
    {
        // Each direct child of myPuzzl counts as one piece to place.
        fullElement = myPuzzl.transform.childCount;
        myElement = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // An empty puzzle satisfies this on the first frame and shows the panel immediately.
        if (fullElement == myElement)
        {
            // Zeroing the count keeps the panel from being activated again each frame.
            myElement = 0;
            winPanel.SetActive(true);
        }
    }
    public static void Add3Element()
    {
        myElement++;
    }

}
