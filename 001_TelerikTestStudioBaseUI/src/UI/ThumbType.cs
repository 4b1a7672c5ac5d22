/*
 * Names eight edge and corner thumbs of an element plus a title thumb; NONE is -1, the rest number
 * from 0.
 */
namespace Telerik.TestStudio.BaseUI.UI
{
    public enum ThumbType
    {
        NONE = -1,
        ElementWestThumb,
        ElementNorthWestThumb,
        ElementNorthThumb,
        ElementNorthEastThumb,
        ElementEastThumb,
        ElementSouthEastThumb,
        ElementSouthThumb,
        ElementSouthWestThumb,
        TitleThumb
    }
}
