/*
 * Creation options by name, numbered in order from select at 0 to changeOriginal at 10.
 */
namespace Evsavo
{
    public enum ItiEnumCreateOption
    {
        select,
        createNone,
        createText,
        createRectSet,
        createChecker,
        createShap,
        createImage,
        createTableLinker,
        createLabelTable,
        createRecogRegion,
        changeOriginal,
    }
}
