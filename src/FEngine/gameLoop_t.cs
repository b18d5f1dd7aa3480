/*
 * Names game loop methods as constants; COMPOSITIONTARGET is zero, hence the default.
 */
namespace FEngine
{
    /// <summary>
    /// This enum defines constants for game loop methods. Only usefull
    /// for those who use Wpf in C#.
    /// </summary>
    public enum gameLoop_t
    {
        COMPOSITIONTARGET = 0,
        DISPATCHERTIMER,
        STORYBOARD
    }
}
