namespace Games.GlobeDefine
{
    /// <summary>
    /// The game's global values.
    /// </summary>
    public static class GlobeVar
    {
        /// <summary>
        /// The engine layers the game puts objects on.
        /// </summary>
        public enum GAME_LAYER_NAME
        {
            /// <summary>Models shown in the UI, seen only by their model cameras.</summary>
            ANIMATION_LAYER = 10,
        }
    }
}
