// Stand-in for System.Management (WMI), compiled in only where the OS is not Windows: Mono's
// WMI throws NotImplementedException. It answers the Win32_* queries of Performance from this
// machine's /proc and /sys, with WMI's property names, types and units:
//   Win32_Processor             Name ("model name", else "Unknown processor"), NumberOfCores
//                               ("cpu cores", else the processor count), MaxClockSpeed MHz ("cpu MHz",
//                               else cpufreq/cpuinfo_max_freq, else 0), VirtualizationFirmwareEnabled
//                               (vmx or svm in the cpuinfo flags)
//   Win32_CacheMemory           one object per /sys/devices/system/cpu/cpu0/cache/index*: Level
//                               (3 = L1, 4 = L2, 5 = L3), InstalledSize KB
//   Win32_OperatingSystem       TotalVisibleMemorySize = MemTotal, FreePhysicalMemory = MemAvailable (KB)
//   Win32_PhysicalMemory        one module: Capacity = MemTotal bytes
//   Win32_DiskDrive             /sys/block without loop*, ram*, zram*: Model (device/model, else the
//                               device name), Size = sectors * 512
// Fixed values for what a virtual machine does not show:
//   Win32_PhysicalMemory        Speed 0, FormFactor 0 (Unknown)
//   Win32_PhysicalMemoryArray   one array, MemoryDevices 1
//   Win32_VideoController       Name "Virtual display adapter", AdapterRAM 16777216, DriverVersion "1.0",
//                               CurrentRefreshRate 60, MaxRefreshRate 60
// The query's property list and WHERE are not read: each object has all the properties above.
// Another class gives no objects.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            string name = Regex.Match(query, @"\bFROM\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
            List<ManagementBaseObject> list = new List<ManagementBaseObject>();
            switch (name.ToLowerInvariant())
            {
                case "win32_processor":
                    string cpuinfo = File.ReadAllText("/proc/cpuinfo");
                    string mhz = CpuInfo(cpuinfo, "cpu MHz");
                    string max_freq = "/sys/devices/system/cpu/cpu0/cpufreq/cpuinfo_max_freq";
                    uint clock = mhz != null ? (uint)double.Parse(mhz, CultureInfo.InvariantCulture)
                        : File.Exists(max_freq) ? uint.Parse(File.ReadAllText(max_freq).Trim()) / 1000 : 0;
                    list.Add(new ManagementObject(
                        "Name", CpuInfo(cpuinfo, "model name") ?? "Unknown processor",
                        "NumberOfCores", uint.Parse(CpuInfo(cpuinfo, "cpu cores") ?? Regex.Matches(cpuinfo, @"^processor\s*:", RegexOptions.Multiline).Count.ToString()),
                        "MaxClockSpeed", clock,
                        "VirtualizationFirmwareEnabled", Regex.IsMatch(CpuInfo(cpuinfo, "flags") ?? "", @"\b(vmx|svm)\b")));
                    break;
                case "win32_cachememory":
                    foreach (string dir in Directory.GetDirectories("/sys/devices/system/cpu/cpu0/cache", "index*"))
                    {
                        string size = File.ReadAllText(dir + "/size").Trim();
                        uint kb = uint.Parse(size.TrimEnd('K', 'M')) * (size.EndsWith("M") ? 1024u : 1u);
                        list.Add(new ManagementObject(
                            "Level", (ushort)(2 + int.Parse(File.ReadAllText(dir + "/level").Trim())),
                            "InstalledSize", kb));
                    }
                    break;
                case "win32_operatingsystem":
                    list.Add(new ManagementObject(
                        "TotalVisibleMemorySize", MemInfo("MemTotal"),
                        "FreePhysicalMemory", MemInfo("MemAvailable")));
                    break;
                case "win32_physicalmemory":
                    list.Add(new ManagementObject(
                        "Capacity", MemInfo("MemTotal") * 1024,
                        "Speed", 0u,
                        "FormFactor", (ushort)0));
                    break;
                case "win32_physicalmemoryarray":
                    list.Add(new ManagementObject("MemoryDevices", (ushort)1));
                    break;
                case "win32_videocontroller":
                    list.Add(new ManagementObject(
                        "Name", "Virtual display adapter",
                        "AdapterRAM", 16777216u,
                        "DriverVersion", "1.0",
                        "CurrentRefreshRate", 60u,
                        "MaxRefreshRate", 60u));
                    break;
                case "win32_diskdrive":
                    foreach (string dir in Directory.GetDirectories("/sys/block"))
                    {
                        string dev = Path.GetFileName(dir);
                        if (dev.StartsWith("loop") || dev.StartsWith("ram") || dev.StartsWith("zram"))
                        {
                            continue;
                        }
                        string model = dir + "/device/model";
                        list.Add(new ManagementObject(
                            "Model", File.Exists(model) ? File.ReadAllText(model).Trim() : dev,
                            "Size", ulong.Parse(File.ReadAllText(dir + "/size").Trim()) * 512));
                    }
                    break;
            }
            return new ManagementObjectCollection(list);
        }

        /// <summary>
        /// The value of the first "key : value" line of /proc/cpuinfo with that key, or null.
        /// </summary>
        private static string CpuInfo(string cpuinfo, string key)
        {
            Match m = Regex.Match(cpuinfo, "^" + key + @"\s*:\s*(.*)$", RegexOptions.Multiline);
            return m.Success ? m.Groups[1].Value.Trim() : null;
        }

        /// <summary>
        /// A /proc/meminfo value in KB.
        /// </summary>
        private static ulong MemInfo(string key)
        {
            return ulong.Parse(Regex.Match(File.ReadAllText("/proc/meminfo"), "^" + key + @":\s*(\d+)", RegexOptions.Multiline).Groups[1].Value);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private List<ManagementBaseObject> items;

        internal ManagementObjectCollection(List<ManagementBaseObject> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ManagementBaseObject
    {
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

        public object this[string propertyName]
        {
            get { return Properties[propertyName].Value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        /// <summary>
        /// Name, value, name, value, ...
        /// </summary>
        internal ManagementObject(params object[] properties)
        {
            for (int i = 0; i < properties.Length; i += 2)
            {
                Properties.Add(new PropertyData((string)properties[i], properties[i + 1]));
            }
        }
    }

    public class PropertyDataCollection : IEnumerable
    {
        private List<PropertyData> items = new List<PropertyData>();

        public PropertyData this[string propertyName]
        {
            get { return items.First(p => p.Name == propertyName); }
        }

        internal void Add(PropertyData property)
        {
            items.Add(property);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }
}
