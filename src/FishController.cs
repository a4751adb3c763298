/*
 * Drags one puzzle piece with the left mouse button and removes it from view once it is dropped in
 * the right place. OnMouseDown stores the offset and sets move, and Update follows the cursor
 * until OnMouseUp clears move. On release the seven form targets are tested before the ten noForm
 * targets. A form hit deactivates the piece, snaps it, sets finish, raises FishFinish's shared
 * counter and swaps the show objects for the Colorize objects. A noForm hit only snaps it, so it
 * can be dragged again.
 */
using UnityEngine;

public class FishController : MonoBehaviour
{
    /// <summary>
    /// Drag flag: true from a left-button grab until the release; Update reads it each frame.
    /// </summary>
    private bool move;//движение
    /// <summary>
    /// Screen-pixel cursor position, refreshed on the grab and on every dragging frame.
    /// </summary>
    private Vector2 mousePos;
    /// <summary>
    /// Cursor-to-piece gap per axis taken at the grab; for a cursor at (500, 300) over a piece at
    /// (470, 320) it holds 30 and -20.
    /// </summary>
    private float startPosX, startPosY;
    /// <summary>
    /// True after a correct drop; it blocks further dragging and every later drop test, and no code
    /// here clears it once set.
    /// </summary>
    private bool finish;//финиш
    /// <summary>
    /// Correct targets, checked in field order; the first one within 20 units on both axes wins.
    /// </summary>
    public GameObject form, form1, form2, form3, form4, form5, form6;//Форма
    /// <summary>
    /// Wrong targets; landing on one snaps the piece but does not count toward FishFinish.
    /// </summary>
    public GameObject noForm, noForm1, noForm2, noForm3, noForm4, noForm5, noForm6, noForm7, noForm8, noForm9;
    /// <summary>
    /// Shown together after a correct drop; Start hides them at scene start.
    /// </summary>
    public GameObject Colorize, Colorize1, Colorize2, Colorize3, Colorize4, Colorize5, Colorize6, Colorize7, Colorize8, Colorize9, Colorize10, Colorize11, Colorize12;// Цвет
    /// <summary>
    /// Hidden at start; the first four are turned on by drops on noForm to noForm3.
    /// </summary>
    public GameObject noColorize, noColorize1, noColorize2, noColorize3, noColorize4;// Не совпадение с цветом
    /// <summary>
    /// Hidden by a correct drop; Start does not change them.
    /// </summary>
    public GameObject show, show1, show2, show3, show4;

    // Start is called before the first frame update
    void Start()
    {
        // Turns off all colour and mismatch feedback before the first frame, so only drops can
        // reveal it.
        Colorize.SetActive(false);
        Colorize1.SetActive(false);
        Colorize2.SetActive(false);
        Colorize3.SetActive(false);
        Colorize4.SetActive(false);
        Colorize5.SetActive(false);
        Colorize6.SetActive(false);
        Colorize7.SetActive(false);
        Colorize8.SetActive(false);
        Colorize9.SetActive(false);
        Colorize9.SetActive(false);
        Colorize10.SetActive(false);
        Colorize11.SetActive(false);
        Colorize12.SetActive(false);
        noColorize.SetActive(false);
        noColorize1.SetActive(false);
        noColorize2.SetActive(false);
        noColorize3.SetActive(false);
        noColorize4.SetActive(false);
    }
    private void OnMouseDown()
    {
        // OnMouseDown runs when this object's collider is pressed; the button check restricts the
        // grab to the left button in the frame it goes down.
        if (Input.GetMouseButtonDown(0))
        {
            move = true;
            mousePos = Input.mousePosition;
            // Keeping the offset means the point clicked on stays under the cursor instead of the
            // piece's pivot jumping to it.
            startPosX = mousePos.x - this.transform.localPosition.x;
            startPosY = mousePos.y - this.transform.localPosition.y;
        }
    }
    private void OnMouseUp()
    {
        // Cleared first so the piece stops following the cursor even if no target matches.
        move = false;
        // Both axes must be within 20 local units of the target, a square test rather than a
        // distance. Example: piece at (212, 95), target at (200, 80): differences 12 and 15, a
        // hit; at (200, 70) the y difference is 25, a miss.
        if (Mathf.Abs(this.transform.localPosition.x - form.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - form.transform.localPosition.y) <= 20 && !finish)
        {
            // Deactivating the piece does not end this method: the lines below still move it, set
            // finish and raise the counter. From here on the inactive object is not rendered and
            // gets no Update or mouse callbacks.
            this.gameObject.SetActive(false);
            // Copies the target's world x and y, with z becoming 0, even though the range test
            // used local positions.
            this.transform.position = new Vector2(form.transform.position.x, form.transform.position.y);
            // finish makes the !finish clause of every remaining test false, so this release is
            // counted once and no noForm branch runs.
            finish = true;
            // Adds one to FishFinish's static counter; FishFinish.Update shows winPanel when the
            // count reaches the child count of its myPuzzl object and then sets the count back to
            // 0.
            FishFinish.Add3Element();
            // All thirteen Colorize objects are shown at once, whichever form target was hit.
            Colorize.SetActive(true);
            Colorize1.SetActive(true);
            Colorize2.SetActive(true);
            Colorize3.SetActive(true);
            Colorize4.SetActive(true);
            Colorize5.SetActive(true);
            Colorize6.SetActive(true);
            Colorize7.SetActive(true);
            Colorize8.SetActive(true);
            Colorize9.SetActive(true);
            Colorize10.SetActive(true);
            Colorize11.SetActive(true);
            Colorize12.SetActive(true);
            // The five show objects are hidden on a correct drop and not shown again by this
            // class.
            show.SetActive(false);
            show1.SetActive(false);
            show2.SetActive(false);
            show3.SetActive(false);
            show4.SetActive(false);
        }
        // Same branch for form1; it can only match if no earlier form test set finish.
        if (Mathf.Abs(this.transform.localPosition.x - form1.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - form1.transform.localPosition.y) <= 20 && !finish)
        {
            this.gameObject.SetActive(false);
            this.transform.position = new Vector2(form1.transform.position.x, form1.transform.position.y);
            finish = true;
            FishFinish.Add3Element();
            Colorize.SetActive(true);
            Colorize1.SetActive(true);
            Colorize2.SetActive(true);
            Colorize3.SetActive(true);
            Colorize4.SetActive(true);
            Colorize5.SetActive(true);
            Colorize6.SetActive(true);
            Colorize7.SetActive(true);
            Colorize8.SetActive(true);
            Colorize9.SetActive(true);
            Colorize10.SetActive(true);
            Colorize11.SetActive(true);
            Colorize12.SetActive(true);
            show.SetActive(false);
            show1.SetActive(false);
            show2.SetActive(false);
            show3.SetActive(false);
            show4.SetActive(false);
        }
        // form2 to form6 follow the same steps; a new target needs a new field and a new block
        // kept before the noForm tests.
        if (Mathf.Abs(this.transform.localPosition.x - form2.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - form2.transform.localPosition.y) <= 20 && !finish)
        {
            this.gameObject.SetActive(false);
            this.transform.position = new Vector2(form2.transform.position.x, form2.transform.position.y);
            finish = true;
            FishFinish.Add3Element();
            Colorize.SetActive(true);
            Colorize1.SetActive(true);
            Colorize2.SetActive(true);
            Colorize3.SetActive(true);
            Colorize4.SetActive(true);
            Colorize5.SetActive(true);
            Colorize6.SetActive(true);
            Colorize7.SetActive(true);
            Colorize8.SetActive(true);
            Colorize9.SetActive(true);
            Colorize10.SetActive(true);
            Colorize11.SetActive(true);
            Colorize12.SetActive(true);
            show.SetActive(false);
            show1.SetActive(false);
            show2.SetActive(false);
            show3.SetActive(false);
            show4.SetActive(false);
        }
        if (Mathf.Abs(this.transform.localPosition.x - form3.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - form3.transform.localPosition.y) <= 20 && !finish)
        {
            this.gameObject.SetActive(false);
            this.transform.position = new Vector2(form3.transform.position.x, form3.transform.position.y);
            finish = true;
            FishFinish.Add3Element();
            Colorize.SetActive(true);
            Colorize1.SetActive(true);
            Colorize2.SetActive(true);
            Colorize3.SetActive(true);
            Colorize4.SetActive(true);
            Colorize5.SetActive(true);
            Colorize6.SetActive(true);
            Colorize7.SetActive(true);
            Colorize8.SetActive(true);
            Colorize9.SetActive(true);
            Colorize10.SetActive(true);
            Colorize11.SetActive(true);
            Colorize12.SetActive(true);
            show.SetActive(false);
            show1.SetActive(false);
            show2.SetActive(false);
            show3.SetActive(false);
            show4.SetActive(false);
        }
        if (Mathf.Abs(this.transform.localPosition.x - form4.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - form4.transform.localPosition.y) <= 20 && !finish)
        {
            this.gameObject.SetActive(false);
            this.transform.position = new Vector2(form4.transform.position.x, form4.transform.position.y);
            finish = true;
            FishFinish.Add3Element();
            Colorize.SetActive(true);
            Colorize1.SetActive(true);
            Colorize2.SetActive(true);
            Colorize3.SetActive(true);
            Colorize4.SetActive(true);
            Colorize5.SetActive(true);
            Colorize6.SetActive(true);
            Colorize7.SetActive(true);
            Colorize8.SetActive(true);
            Colorize9.SetActive(true);
            Colorize10.SetActive(true);
            Colorize11.SetActive(true);
            Colorize12.SetActive(true);
            show.SetActive(false);
            show1.SetActive(false);
            show2.SetActive(false);
            show3.SetActive(false);
            show4.SetActive(false);
        }
        if (Mathf.Abs(this.transform.localPosition.x - form5.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - form5.transform.localPosition.y) <= 20 && !finish)
        {
            this.gameObject.SetActive(false);
            this.transform.position = new Vector2(form5.transform.position.x, form5.transform.position.y);
            finish = true;
            FishFinish.Add3Element();
            Colorize.SetActive(true);
            Colorize1.SetActive(true);
            Colorize2.SetActive(true);
            Colorize3.SetActive(true);
            Colorize4.SetActive(true);
            Colorize5.SetActive(true);
            Colorize6.SetActive(true);
            Colorize7.SetActive(true);
            Colorize8.SetActive(true);
            Colorize9.SetActive(true);
            Colorize10.SetActive(true);
            Colorize11.SetActive(true);
            Colorize12.SetActive(true);
            show.SetActive(false);
            show1.SetActive(false);
            show2.SetActive(false);
            show3.SetActive(false);
            show4.SetActive(false);
        }
        if (Mathf.Abs(this.transform.localPosition.x - form6.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - form6.transform.localPosition.y) <= 20 && !finish)
        {
            this.gameObject.SetActive(false);
            this.transform.position = new Vector2(form6.transform.position.x, form6.transform.position.y);
            finish = true;
            FishFinish.Add3Element();
            Colorize.SetActive(true);
            Colorize1.SetActive(true);
            Colorize2.SetActive(true);
            Colorize3.SetActive(true);
            Colorize4.SetActive(true);
            Colorize5.SetActive(true);
            Colorize6.SetActive(true);
            Colorize7.SetActive(true);
            Colorize8.SetActive(true);
            Colorize9.SetActive(true);
            Colorize10.SetActive(true);
            Colorize11.SetActive(true);
            Colorize12.SetActive(true);
            show.SetActive(false);
            show1.SetActive(false);
            show2.SetActive(false);
            show3.SetActive(false);
            show4.SetActive(false);
        }
        //Положения без совпадения
        if (Mathf.Abs(this.transform.localPosition.x - noForm.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - noForm.transform.localPosition.y) <= 20 && !finish)
        {
            // Runs only when no form target matched; the piece snaps here but stays active and
            // uncounted.
            this.transform.position = new Vector2(noForm.transform.position.x, noForm.transform.position.y);
            // finish is still false, so the piece can be grabbed again and moved to another
            // target.
            finish = false;
            // The mismatch marker is switched on here, and no later code in this class turns it
            // off, so it remains after the piece leaves.
            noColorize.SetActive(true);
        }
        if (Mathf.Abs(this.transform.localPosition.x - noForm1.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - noForm1.transform.localPosition.y) <= 20 && !finish)
        {
            // Each noForm test sees the position set by an earlier snap in the same release, so
            // with two noForm targets within 20 units the piece settles on the later one.
            this.transform.position = new Vector2(noForm1.transform.position.x, noForm1.transform.position.y);
            finish = false;
            noColorize1.SetActive(true);
        }
        if (Mathf.Abs(this.transform.localPosition.x - noForm2.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - noForm2.transform.localPosition.y) <= 20 && !finish)
        {
            this.transform.position = new Vector2(noForm2.transform.position.x, noForm2.transform.position.y);
            finish = false;
            noColorize2.SetActive(true);
        }
        if (Mathf.Abs(this.transform.localPosition.x - noForm3.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - noForm3.transform.localPosition.y) <= 20 && !finish)
        {
            this.transform.position = new Vector2(noForm3.transform.position.x, noForm3.transform.position.y);
            finish = false;
            noColorize3.SetActive(true);
        }
        if (Mathf.Abs(this.transform.localPosition.x - noForm4.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - noForm4.transform.localPosition.y) <= 20 && !finish)
        {
            // noForm4 to noForm9 snap the piece without switching on any feedback object.
            this.transform.position = new Vector2(noForm4.transform.position.x, noForm4.transform.position.y);
            finish = false;
        }
        if (Mathf.Abs(this.transform.localPosition.x - noForm5.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - noForm5.transform.localPosition.y) <= 20 && !finish)
        {
            this.transform.position = new Vector2(noForm5.transform.position.x, noForm5.transform.position.y);
            finish = false;
        }
        if (Mathf.Abs(this.transform.localPosition.x - noForm6.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - noForm6.transform.localPosition.y) <= 20 && !finish)
        {
            this.transform.position = new Vector2(noForm6.transform.position.x, noForm6.transform.position.y);
            finish = false;
        }
        if (Mathf.Abs(this.transform.localPosition.x - noForm7.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - noForm7.transform.localPosition.y) <= 20 && !finish)
        {
            this.transform.position = new Vector2(noForm7.transform.position.x, noForm7.transform.position.y);
            finish = false;
        }
        if (Mathf.Abs(this.transform.localPosition.x - noForm8.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - noForm8.transform.localPosition.y) <= 20 && !finish)
        {
            this.transform.position = new Vector2(noForm8.transform.position.x, noForm8.transform.position.y);
            finish = false;
        }
        if (Mathf.Abs(this.transform.localPosition.x - noForm9.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - noForm9.transform.localPosition.y) <= 20 && !finish)
        {
            this.transform.position = new Vector2(noForm9.transform.position.x, noForm9.transform.position.y);
            finish = false;
        }

    }

    /// <summary>
    /// Each frame while dragging, puts the piece at cursor minus offset. Example: offsets 30 and
    /// -20 with the cursor at (540, 310) give (510, 330).
    /// </summary>
    void Update()
    {
        if (move && !finish)
        {
            mousePos = Input.mousePosition;
            // Writes screen pixels into localPosition, so the drag and the 20-unit drop test both
            // use the parent's local units.
            gameObject.transform.localPosition = new Vector2(mousePos.x - startPosX, mousePos.y - startPosY);
        }
    }
}
