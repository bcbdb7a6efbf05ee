namespace DRAVOVIK.Serializer
{
    /// <summary>
    /// Cursor codes as written by ComponentSerializer.addAttribut(string, Cursor); custom cursors are stored as Base64 text.
    /// </summary>
    public enum CursorType
    {
        custom = 0, fromControl = 1, wait, hand, appStarting, arrow, cross, helpCursor, hSplit, ibeam, no,
        noMove2D, noMoveHoriz, noMoveVert, panEast, panNE, panNorth, panNW, panSE, panSouth, panSW, panWest,
        sizeAll, sizeNESW, sizeNS, sizeNWSE, sizeWE, upArrow, vSplit
    }
}
