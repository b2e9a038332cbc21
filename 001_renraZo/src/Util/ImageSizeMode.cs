/*
 * Three ways of placing an image: centered, stretched or tiled.
 */
namespace renraZo.Util
{
    public enum ImageSizeMode
    {
        Centered,
        Stretched,
        Tiled
    }
}
