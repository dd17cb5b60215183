using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CustomExplorer
{
    /// <summary>
    /// Обновление кэша поиска: the folders that cannot be opened, which the search then skips.
    /// </summary>
    public static class UpdateCashFind
    {
        // Идет обновление
        public static bool Find;
        // 0 - идет, 1 - завершено, 2 - прервано
        public static int StopFind;

        /// <summary>
        /// Walks every ready drive and writes the folders it cannot open to Settings\CashFind.cfg,
        /// one per line. Returns without writing once StopFind is 2.
        /// </summary>
        public static void Update()
        {
            string[] black_list = MainForm.GetBlackList();
            List<string> cash = new List<string>();

            void Walk(string path)
            {
                if (StopFind == 2) return;
                string[] folders;
                try
                {
                    // Folder links (reparse points) are not followed: on Linux /proc and /sys hold
                    // links back up the tree.
                    if ((File.GetAttributes(path) & FileAttributes.ReparsePoint) != 0) return;
                    folders = Directory.GetDirectories(path);
                }
                catch
                {
                    cash.Add(path);
                    return;
                }
                foreach (string folder in folders)
                {
                    if (!black_list.Contains(folder)) Walk(folder);
                }
            }

            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.IsReady) Walk(drive.Name);
            }
            if (StopFind == 2) return;
            Directory.CreateDirectory("Settings");
            File.WriteAllText(@"Settings\CashFind.cfg", string.Join("\n", cash));
        }
    }
}
