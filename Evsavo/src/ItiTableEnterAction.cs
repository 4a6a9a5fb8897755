/*
 * Names four directions with implicit values 0 to 3 in declared order: left, down, right, up.
 */
namespace Evsavo
{
    public enum ItiTableEnterAction
    {
        left,
        down,
        right,
        up,
    }
}
