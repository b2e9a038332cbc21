/*
 * Names which of two chip models the debug port works with.
 */
namespace renraZo.Hardware
{
    public enum DbgPort_ChipSelect
    {
        NCT6681,
        NCT6683
    }
}
