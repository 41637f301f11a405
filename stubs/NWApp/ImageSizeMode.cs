// Stand-in for the ImageSizeMode enum of the skinned-window-frame library that MainForm's frame
// (LonghornForm) is built on; that library is not in the tree.
namespace NWApp
{
    /// <summary>
    /// How a frame image fills the window: repeated, or stretched between its margins.
    /// </summary>
    public enum ImageSizeMode
    {
        Tiled,
        Stretched
    }
}
