/*
 * Horizontal alignment for printed content: Left 0, Center 1, Right 2.
 */
namespace Zallanex.OFS.OFSC.Services.Print
{
    public enum Alignment
    {
        Left,   //0
        Center, //1
        Right           //2
    }
}
