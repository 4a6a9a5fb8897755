namespace Evsavo.Objects
{
    /// <summary>
    /// The kinds of shape an ItiShape draws. line must be 1: ItiRegistry.AutoValue.ItiShapeNType
    /// == 1 is the thin line that may be created from a drag under 9 units on one side. check3 is
    /// the old stored form of check2 (hit tests map it back); poly is tested by its bounds only.
    /// </summary>
    public enum ItiKindShape
    {
        none = 0,
        line = 1,
        rectangle,
        ellipse,
        roundedrectangle,
        star,
        diamond,
        heart,
        check1,
        check2,
        check3,
        poly,
    }

    /// <summary>
    /// What a text object's text is: typed or linked text, a date, or the result of a formula on
    /// the formula sheet.
    /// </summary>
    public enum ItiRectTextMode
    {
        Normal,
        Date,
        Formula,
    }

    /// <summary>
    /// The currency sign put before a number; the values are the items of the currency combo
    /// ("¥$£€"), None is no sign.
    /// </summary>
    public enum ItiCurrencySign
    {
        None = -1,
        Yen = 0,
        Dollar = 1,
        Pound = 2,
        Euro = 3,
    }

    /// <summary>
    /// Decimal places of a number: 0 to 3 places, or as many as the value has (Auto).
    /// </summary>
    public enum ItiNumPoint
    {
        Point0 = 0,
        Point1 = 1,
        Point2 = 2,
        Point3 = 3,
        Auto = 4,
    }

    /// <summary>
    /// How a number is cut to its decimal places: rounded half away from zero, cut down, or
    /// raised (both away from zero).
    /// </summary>
    public enum ItiRoundMethod
    {
        Round = 0,
        RoundDown = 1,
        RoundUp = 2,
    }
}

namespace Evsavo
{
    /// <summary>
    /// The part of an object the mouse works on. The eight handles run clockwise from the top-left
    /// (1) to the left edge (8): ItiObjectView turns a handle back into the object's own frame
    /// by (8 + handle - Curl / 45) % 8. resizeNone (also none) moves the object, resizeRotate turns
    /// it; not_found is a point away from the object and its handles.
    /// </summary>
    public enum ItiEnumResize
    {
        not_found = -1,
        resizeNone = 0,
        none = resizeNone,
        resizeLeftTop = 1,
        resizeTop = 2,
        resizeRightTop = 3,
        resizeRight = 4,
        resizeRightBottom = 5,
        resizeBottom = 6,
        resizeLeftBottom = 7,
        resizeLeft = 8,
        resizeRotate = 9,
    }

    /// <summary>
    /// The point of an object that is snapped to the grid: a corner, the middle of an edge, or
    /// nothing.
    /// </summary>
    public enum ItiGridSnapDirection
    {
        NONE,
        LeftTop,
        RightTop,
        LeftBottom,
        RightBottom,
        Left,
        Top,
        Right,
        Bottom,
    }
}
