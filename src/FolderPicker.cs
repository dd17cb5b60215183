using System;
using System.Windows.Forms;

namespace CustomExplorer
{
    /// <summary>
    /// Выбор папки.
    /// </summary>
    public class FolderPicker
    {
        public string ResultPath;

        public bool? ShowDialog(IntPtr owner, bool throwOnError)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() != DialogResult.OK) return false;
                ResultPath = dialog.SelectedPath;
                return true;
            }
        }
    }

    /// <summary>
    /// Выбор папок для избранного.
    /// </summary>
    public static class MultiFolderPicker
    {
        /// <summary>
        /// Returns the chosen folders joined by '|', "" when cancelled.
        /// </summary>
        public static string OpenFileBrowserDialog(bool multiselect)
        {
            FolderPicker picker = new FolderPicker();
            return picker.ShowDialog(IntPtr.Zero, false) == true ? picker.ResultPath : "";
        }
    }
}
