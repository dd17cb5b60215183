using System.Drawing;

namespace CustomExplorer.Properties
{
    /// <summary>
    /// The program's images, embedded from src/Resources. Each read gives a new Bitmap, so a caller
    /// may dispose what it got.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap group1 => GetImage("group1");

        internal static Bitmap group_4 => GetImage("group_4");

        internal static Bitmap icon_folder_1 => GetImage("icon_folder_1");

        private static Bitmap GetImage(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("CustomExplorer.Resources." + name + ".png"));
        }
    }
}
