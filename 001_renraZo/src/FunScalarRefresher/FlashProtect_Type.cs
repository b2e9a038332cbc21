/*
 * Chooses between automatically detected and user-defined flash protection settings.
 */
namespace renraZo.FunScalarRefresher
{
    public enum FlashProtect_Type
    {
        AutoDetect,
        UserDefine
    }
}
