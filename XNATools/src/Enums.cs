namespace XNATools.Enums
{
    /// <summary>
    /// Drawing layers of the sprites, from the bottom one up
    /// </summary>
    public enum Layer
    {
        BACKGROUND,
        SPRITE
    }

    /// <summary>
    /// Window edge passed by a sprite
    /// </summary>
    public enum OutBorder
    {
        LEFT,
        RIGHT,
        TOP,
        BOTTOM
    }

    /// <summary>
    /// What Sprite.IsOutOfBounds does with a sprite that passes a window edge
    /// </summary>
    public enum OutOfBoundsBehaviour
    {
        /// <summary>
        /// The sprite is brought back inside the window
        /// </summary>
        AVOID
    }

    /// <summary>
    /// Layout of the objects of a DebugFrame
    /// </summary>
    public enum FrameDisplay
    {
        /// <summary>
        /// Each object under the previous one
        /// </summary>
        Vertical
    }
}
