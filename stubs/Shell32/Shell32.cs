// Stands in for the Shell32 COM library (Microsoft Shell Controls And Automation), which the
// program uses to resolve a .lnk shortcut to its target. There is no COM here, so the target is
// read from the .lnk file itself (Shell Link Binary File Format): the LinkInfo's local base path.
using System;
using System.IO;
using System.Text;

namespace Shell32
{
    public class Shell
    {
        public Folder NameSpace(object dir)
        {
            return new Folder((string)dir);
        }
    }

    public class Folder
    {
        private readonly string dir;

        public Folder(string dir)
        {
            this.dir = dir;
        }

        /// <summary>
        /// The item for the file name in this folder, or null when the file is not there.
        /// </summary>
        public FolderItem ParseName(string name)
        {
            string file = System.IO.Path.Combine(dir, name);
            return File.Exists(file) ? new FolderItem(file) : null;
        }
    }

    public class FolderItem
    {
        private readonly string file;

        public FolderItem(string file)
        {
            this.file = file;
        }

        public object GetLink
        {
            get { return new ShellLinkObject(file); }
        }
    }

    public class ShellLinkObject
    {
        private const int HasLinkTargetIDList = 0x1;
        private const int HasLinkInfo = 0x2;

        private readonly string file;

        public ShellLinkObject(string file)
        {
            this.file = file;
        }

        /// <summary>
        /// The target of the shortcut: LocalBasePath of its LinkInfo.
        /// </summary>
        public string Path
        {
            get
            {
                byte[] data = File.ReadAllBytes(file);
                int flags = BitConverter.ToInt32(data, 0x14);
                // LinkInfo follows the 0x4C-byte header and the optional LinkTargetIDList.
                int linkInfo = 0x4C;
                if ((flags & HasLinkTargetIDList) != 0)
                    linkInfo += 2 + BitConverter.ToUInt16(data, linkInfo);
                if ((flags & HasLinkInfo) == 0)
                    throw new InvalidDataException("Ярлык не содержит пути к файлу.");
                int start = linkInfo + BitConverter.ToInt32(data, linkInfo + 0x10);
                int end = Array.IndexOf(data, (byte)0, start);
                return Encoding.Default.GetString(data, start, end - start);
            }
        }
    }
}
