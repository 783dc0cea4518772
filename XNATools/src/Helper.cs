using Microsoft.Xna.Framework;

namespace XNATools
{
    public static class Vector2Extension
    {
        /// <summary>
        /// Get the position moved by an offset
        /// </summary>
        /// <param name="position">Position to move</param>
        /// <param name="offset">Movement to apply</param>
        public static Vector2 Update(this Vector2 position, Vector2 offset)
        {
            return position + offset;
        }
    }
}

namespace XNATools.Engine2D
{
    public static class Helper
    {
        /// <summary>
        /// Get the scale that shows a texture of a given size at a target size
        /// </summary>
        /// <param name="width">Width of the texture</param>
        /// <param name="height">Height of the texture</param>
        /// <param name="targetWidth">Width to show</param>
        /// <param name="targetHeight">Height to show</param>
        public static Vector2 ComputeScale(int width, int height, int targetWidth, int targetHeight)
        {
            return new Vector2((float)targetWidth / width, (float)targetHeight / height);
        }
    }
}
