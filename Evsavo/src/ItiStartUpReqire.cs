/*
 * Names four startup cases: opening a file, loading an image from a file or a scanner, and closing
 * by the user.
 */
namespace Evsavo
{
    public enum ItiStartUpReqire
    {
        FileOpen,
        ImageFromFile,
        ImageFromScanner,
        ClosedByUser,
    }
}
