namespace FEngine
{
    /// <summary>
    /// This enum defines constants for collision methods. Only usefull
    /// for those who use Wpf in C#.
    /// </summary>
    public enum collision_method_t
    {
        /// @brief Collision decided with a simple bounding box of width and height of actor.
        BOUNDING_BOX = 0,

        /// @brief Collision decided with the width and height of non-transparent image pixels.
        PP_COLLISION
    };
}
