namespace FEngine
{
    /// <summary>
    /// This enum defines constants for team reference (who colide with
    /// whom ?).
    /// </summary>
    public enum team_t
    {
        /// @brief for monsters
        ALLY = 0, // for monsters

        /// @brief for player and bullets
        ENEMY // for player and bullets
    };
}
