/*
 * Declares the two ways an image button's size can be set.
 */
namespace LorsaZo
{
    /// <summary>
    /// ImageButtonのサイズを指定する
    /// </summary>
    public enum ImageButtonSizeMode
    {
        AutoSize = 1,
        StretchImage = 2,
    }
}
