/*
 * Lets the player drag a puzzle piece with the left mouse button and, on release, snaps it onto a
 * nearby target. OnMouseDown records the grab offset and sets move. Update then moves the piece
 * with the cursor each frame. OnMouseUp clears move and tests the drop point first against the
 * seven form targets, then against the ten noForm targets. A form hit locks the piece through
 * finish, raises FigureFinish's shared counter, reveals the Colorize objects and hides the show
 * objects. A noForm hit only snaps the piece there, leaving it draggable.
 */
using UnityEngine;

public class FigeraController : MonoBehaviour
{
    /// <summary>
    /// Set by OnMouseDown and cleared by OnMouseUp; Update moves the piece only while this is true
    /// and finish is false.
    /// </summary>
    private bool move;//движение
    /// <summary>
    /// Last cursor position in screen pixels, as read from Input.mousePosition; OnMouseDown and
    /// Update both overwrite it.
    /// </summary>
    private Vector2 mousePos;
    /// <summary>
    /// Gap between the cursor and the piece's local position at the grab, kept while dragging so
    /// the piece does not jump onto the cursor. Example: cursor at (300, 200) over a piece at (280,
    /// 190) gives 20 and 10.
    /// </summary>
    private float startPosX, startPosY;
    /// <summary>
    /// Becomes true once the piece lands on a form target; from then on Update stops moving it and
    /// every drop test in OnMouseUp fails. Nothing in this class turns it back to false once true,
    /// because the finish = false lines only run while it is already false.
    /// </summary>
    private bool finish;//финиш
    /// <summary>
    /// Targets that count as a correct placement, tested in this order; only the first one in range
    /// is used, since finish then blocks the others.
    /// </summary>
    public GameObject form, form1, form2, form3, form4, form5, form6;//Форма
    /// <summary>
    /// Targets that take the piece without counting it; the piece snaps to them but can still be
    /// picked up again.
    /// </summary>
    public GameObject noForm, noForm1, noForm2, noForm3, noForm4, noForm5, noForm6, noForm7, noForm8, noForm9;
    /// <summary>
    /// Hidden in Start and switched on together by a drop on any form target.
    /// </summary>
    public GameObject Colorize, Colorize1, Colorize2, Colorize3, Colorize4, Colorize5, Colorize6, Colorize7, Colorize8, Colorize9, Colorize10, Colorize11, Colorize12;// Цвет
    /// <summary>
    /// Hidden in Start; noColorize to noColorize3 are switched on by drops on noForm to noForm3
    /// respectively.
    /// </summary>
    public GameObject noColorize, noColorize1, noColorize2, noColorize3, noColorize4;// Не совпадение с цветом
    /// <summary>
    /// Start leaves these as they are; all five are hidden by a drop on any form target.
    /// </summary>
    public GameObject show, show1, show2, show3, show4;

    // Start is called before the first frame update
    void Start()
    {
        // Hides every Colorize and noColorize object, so the scene begins with none of the drop
        // feedback visible whatever their state in the scene.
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
        // Unity calls OnMouseDown when this object's collider is pressed; the check limits the
        // grab to the left button going down in this frame.
        if (Input.GetMouseButtonDown(0))
        {
            move = true;
            // The cursor is read here so the offset below matches the exact frame of the grab.
            mousePos = Input.mousePosition;
            // Offset = cursor minus piece position, per axis; Update subtracts it again to keep
            // the grab point under the cursor.
            startPosX = mousePos.x - this.transform.localPosition.x;
            startPosY = mousePos.y - this.transform.localPosition.y;
        }
    }
    private void OnMouseUp()
    {
        // Dragging stops on every release, whether or not a target is hit.
        move = false;
        // A hit needs both axis differences to be at most 20, so the catch area is a square around
        // the target, measured in the local units Update writes from cursor pixels. Example: piece
        // at (105, 98), target at (100, 110): differences 5 and 12, so it snaps; a difference of
        // 21 on either axis misses.
        if (Mathf.Abs(this.transform.localPosition.x - form.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - form.transform.localPosition.y) <= 20 && !finish)
        {
            // The test uses local positions but the snap copies the target's world x and y; the
            // Vector2 becomes a Vector3 with z set to 0.
            this.transform.position = new Vector2(form.transform.position.x, form.transform.position.y);
            // Setting finish here makes the !finish clause fail in every later test of this
            // method, so one release counts at most once and the piece stays locked.
            finish = true;
            // Raises the static FigureFinish counter by one; FigureFinish.Update shows winPanel
            // once that count equals the child count of its myPuzzl object.
            FigureFinish.Add2Element();
            // Reveals all thirteen Colorize objects that Start hid.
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
            // After a correct drop, the show objects are hidden and no code in this class shows
            // them again.
            show.SetActive(false);
            show1.SetActive(false);
            show2.SetActive(false);
            show3.SetActive(false);
            show4.SetActive(false);
        }
        // Same test and result for form1; it can only succeed if the form test above left finish
        // false.
        if (Mathf.Abs(this.transform.localPosition.x - form1.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - form1.transform.localPosition.y) <= 20 && !finish)
        {
            // Each form branch snaps to its own target, so the finishing position is whichever
            // form matched first in the order form to form6.
            this.transform.position = new Vector2(form1.transform.position.x, form1.transform.position.y);
            finish = true;
            FigureFinish.Add2Element();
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
        // form2 through form6 repeat the pattern above; adding a target means adding a field and
        // another block in this order.
        if (Mathf.Abs(this.transform.localPosition.x - form2.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - form2.transform.localPosition.y) <= 20 && !finish)
        {
            this.transform.position = new Vector2(form2.transform.position.x, form2.transform.position.y);
            finish = true;
            FigureFinish.Add2Element();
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
            this.transform.position = new Vector2(form3.transform.position.x, form3.transform.position.y);
            finish = true;
            FigureFinish.Add2Element();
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
            this.transform.position = new Vector2(form4.transform.position.x, form4.transform.position.y);
            finish = true;
            FigureFinish.Add2Element();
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
            this.transform.position = new Vector2(form5.transform.position.x, form5.transform.position.y);
            finish = true;
            FigureFinish.Add2Element();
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
            this.transform.position = new Vector2(form6.transform.position.x, form6.transform.position.y);
            finish = true;
            FigureFinish.Add2Element();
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
            // Reached only when no form target matched, since finish is still false; the piece
            // snaps here without touching the counter.
            this.transform.position = new Vector2(noForm.transform.position.x, noForm.transform.position.y);
            // finish stays false, so a later grab can drag the piece off this target and try
            // again.
            finish = false;
            // Once switched on, this object is not hidden by any later code in this class, so it
            // stays visible after the piece is moved away.
            noColorize.SetActive(true);
        }
        if (Mathf.Abs(this.transform.localPosition.x - noForm1.transform.localPosition.x) <= 20 && Mathf.Abs(this.transform.localPosition.y - noForm1.transform.localPosition.y) <= 20 && !finish)
        {
            // Each noForm test reads the position set by any earlier snap in this method, so if
            // two noForm targets lie within 20 units of each other the piece ends at the later
            // one.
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
            // noForm4 to noForm9 only snap the piece; no feedback object is switched on for them.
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
    /// Runs every frame; while dragging, places the piece at the cursor minus the grab offset.
    /// Example: offsets 20 and 10 with the cursor at (350, 260) put the piece at (330, 250).
    /// </summary>
    void Update()
    {
        if (move && !finish)
        {
            mousePos = Input.mousePosition;
            // Screen-pixel values go straight into localPosition, so both the drag and the 20-unit
            // test in OnMouseUp work in the parent's local units.
            gameObject.transform.localPosition = new Vector2(mousePos.x - startPosX, mousePos.y - startPosY);
        }
    }
}
