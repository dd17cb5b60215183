/*
 * Collects hardware and network figures into static fields that other code reads directly. Init
 * queries WMI for processor, cache, memory, video and physical disk data, and reads ready logical
 * drives through DriveInfo. It ends by calling GetAdapters once, so the adapter byte counters and
 * stopwatch get a baseline. Later calls of GetAdapters turn the difference from that baseline into
 * per-second rates, and under a lock they swap in new dictionaries instead of editing the shared
 * ones. Memory.GetPhysicalAvailableMemory makes its own live query each time it is called.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace CustomExplorer
{
    /// <summary>
    /// Сведения о системе для вкладки производительности: processor, memory, video card and
    /// physical disks from WMI, logical disks and network adapters from .NET.
    /// </summary>
    public static class Performance
    {
        /// <summary>
        /// Fills every field below; may be called again, then the dictionaries are built anew.
        /// </summary>
        public static void Init()
        {
            // One object per processor socket: cores are added up.
            int cores = 0;
            // Each processor row overwrites Name, BaseClock and the virtualization flag, so on a
            // multi-socket machine the last row's values remain; only the core counts are added
            // up.
            foreach (ManagementObject mo in new ManagementObjectSearcher("SELECT Name, NumberOfCores, MaxClockSpeed, VirtualizationFirmwareEnabled FROM Win32_Processor").Get())
            {
                CPU.Name = Convert.ToString(mo["Name"]).Trim();
                cores += Convert.ToInt32(mo["NumberOfCores"]);
                CPU.BaseClock = Convert.ToInt32(mo["MaxClockSpeed"]);
                CPU.VirtualizationFirmwareEnabled = Convert.ToBoolean(mo["VirtualizationFirmwareEnabled"]);
            }
            // Summing into a local and assigning once means a repeated Init replaces the count
            // instead of adding to the previous one.
            CPU.CoreCount = cores;
            // Level 3, 4 and 5 are the primary (L1), secondary (L2) and tertiary (L3) caches; sizes in KB.
            long l1 = 0, l2 = 0, l3 = 0;
            foreach (ManagementObject mo in new ManagementObjectSearcher("SELECT Level, InstalledSize FROM Win32_CacheMemory").Get())
            {
                // InstalledSize is in kilobytes, so for example 256 becomes 262144 bytes.
                long size = Convert.ToInt64(mo["InstalledSize"]) * 1024;
                // Rows with any other level fall through the switch and count toward none of the
                // three totals.
                switch (Convert.ToInt32(mo["Level"]))
                {
                    case 3: l1 += size; break;
                    case 4: l2 += size; break;
                    case 5: l3 += size; break;
                }
            }
            // As with the cores, the sums are local, so calling Init again replaces these totals
            // instead of adding to them.
            CPU.CacheL1 = l1;
            CPU.CacheL2 = l2;
            CPU.CacheL3 = l3;

            // TotalVisibleMemorySize is in kilobytes; 16777216 becomes 17179869184 bytes.
            foreach (ManagementObject mo in new ManagementObjectSearcher("SELECT TotalVisibleMemorySize FROM Win32_OperatingSystem").Get())
            {
                Memory.Total = Convert.ToInt64(mo["TotalVisibleMemorySize"]) * 1024;
            }
            int modules = 0;
            // Speed and FormFactor end up with the values of the last module returned, while
            // modules counts every row.
            foreach (ManagementObject mo in new ManagementObjectSearcher("SELECT Speed, FormFactor FROM Win32_PhysicalMemory").Get())
            {
                Memory.Speed = Convert.ToInt32(mo["Speed"]);
                // Factors has 24 entries, so this value maps to a name only for 0 through 23.
                Memory.FormFactor = Convert.ToInt32(mo["FormFactor"]);
                modules++;
            }
            Memory.CountInsert = modules;
            int slots = 0;
            foreach (ManagementObject mo in new ManagementObjectSearcher("SELECT MemoryDevices FROM Win32_PhysicalMemoryArray").Get())
            {
                // Slot counts are added across every memory array.
                slots += Convert.ToInt32(mo["MemoryDevices"]);
            }
            Memory.MemoryDevices = slots;

            // The first video controller is shown.
            foreach (ManagementObject mo in new ManagementObjectSearcher("SELECT Name, AdapterRAM, DriverVersion, CurrentRefreshRate, MaxRefreshRate FROM Win32_VideoController").Get())
            {
                GPU.AdapterRAM = Convert.ToInt64(mo["AdapterRAM"]);
                GPU.DriverVersion = Convert.ToString(mo["DriverVersion"]);
                GPU.CurrentRefreshRate = Convert.ToInt32(mo["CurrentRefreshRate"]);
                GPU.MaxRefreshRate = Convert.ToInt32(mo["MaxRefreshRate"]);
                GPU.Name = Convert.ToString(mo["Name"]);
                // Only the first controller the searcher returns fills GPU; with no controller at
                // all, the fields keep their earlier values.
                break;
            }

            // Because the key is the model string, two drives of the same model share one entry,
            // and the later one wins.
            Dictionary<string, PropertyDataCollection> ph_disk = new Dictionary<string, PropertyDataCollection>();
            foreach (ManagementObject mo in new ManagementObjectSearcher("SELECT Model, Size FROM Win32_DiskDrive").Get())
            {
                // The whole property collection is stored, and readers take "Size" from it.
                ph_disk[Convert.ToString(mo["Model"])] = mo.Properties;
            }
            // A fresh dictionary is assigned rather than the old one being cleared, so a reader
            // still holding the previous dictionary sees it unchanged.
            Disk.PhDisk = ph_disk;
            Dictionary<string, DriveInfo> lg_disk = new Dictionary<string, DriveInfo>();
            // Drives that are not ready, such as an empty removable drive, are left out before
            // their details are read.
            foreach (DriveInfo drive in DriveInfo.GetDrives().Where(d => d.IsReady))
            {
                // The key is the root name, for example "C:\".
                lg_disk[drive.Name] = drive;
            }
            Disk.LgDisk = lg_disk;

            // The returned rates are discarded; this call only primes the stored counters,
            // restarts the stopwatch and fills AdapterIPv4, AdapterMAC and CountAdapters.
            AdapterNetworkInterface.GetAdapters();
        }

        public static class CPU
        {
            public static string Name = "";
            public static int CoreCount;
            /// <summary>МГц</summary>
            public static int BaseClock;
            public static bool VirtualizationFirmwareEnabled;
            /// <summary>Байты</summary>
            public static long CacheL1;
            public static long CacheL2;
            public static long CacheL3;
        }

        public static class Memory
        {
            /// <summary>Байты</summary>
            public static long Total;
            /// <summary>МГц</summary>
            public static int Speed;
            /// <summary>Установленные модули</summary>
            public static int CountInsert;
            /// <summary>Гнезда</summary>
            public static int MemoryDevices;
            /// <summary>Index into Factors.</summary>
            public static int FormFactor;
            /// <summary>Win32_PhysicalMemory.FormFactor names by value.</summary>
            public static string[] Factors = { "Unknown", "Other", "SIP", "DIP", "ZIP", "SOJ", "Proprietary", "SIMM", "DIMM", "TSOP", "PGA", "RIMM", "SODIMM", "SRIMM", "SMD", "SSMP", "QFP", "TQFP", "SOIC", "LCC", "PLCC", "BGA", "FPBGA", "LGA" };

            /// <summary>
            /// Available physical memory in bytes.
            /// </summary>
            public static long GetPhysicalAvailableMemory()
            {
                long free = 0;
                foreach (ManagementObject mo in new ManagementObjectSearcher("SELECT FreePhysicalMemory FROM Win32_OperatingSystem").Get())
                {
                    free = Convert.ToInt64(mo["FreePhysicalMemory"]) * 1024;
                }
                return free;
            }
        }

        public static class GPU
        {
            public static string Name = "";
            /// <summary>Байты</summary>
            public static long AdapterRAM;
            public static string DriverVersion = "";
            /// <summary>Гц</summary>
            public static int CurrentRefreshRate;
            public static int MaxRefreshRate;
        }

        public static class Disk
        {
            /// <summary>Model -> WMI properties of Win32_DiskDrive (with "Size").</summary>
            public static Dictionary<string, PropertyDataCollection> PhDisk = new Dictionary<string, PropertyDataCollection>();
            /// <summary>Drive name -> ready drive.</summary>
            public static Dictionary<string, DriveInfo> LgDisk = new Dictionary<string, DriveInfo>();
        }

        public static class AdapterNetworkInterface
        {
            public static int CountAdapters;
            /// <summary>
            /// Both dictionaries are replaced as a whole on each GetAdapters call, keyed by adapter
            /// name.
            /// </summary>
            public static Dictionary<string, string> AdapterIPv4 = new Dictionary<string, string>();
            public static Dictionary<string, string> AdapterMAC = new Dictionary<string, string>();

            // Byte counters [received, sent] of the previous call, by adapter name.
            private static Dictionary<string, long[]> last = new Dictionary<string, long[]>();
            /// <summary>
            /// Measures the time between GetAdapters calls; it is not started until the first call,
            /// so that call reads an elapsed time of zero.
            /// </summary>
            private static Stopwatch watch = new Stopwatch();
            /// <summary>
            /// Guards last and watch, so two callers cannot interleave one interval's read and
            /// restart.
            /// </summary>
            private static object sync = new object();

            /// <summary>
            /// Adapter name -> [bytes received per second, bytes sent per second] since the previous
            /// call (0 for an adapter not seen before). Also refreshes CountAdapters, AdapterIPv4 and
            /// AdapterMAC. Loopback and tunnel adapters are left out while
            /// SettingsExplorer.RemoveSystemAdapter is set.
            /// </summary>
            public static Dictionary<string, List<long>> GetAdapters()
            {
                // Called from the timer's task and from GetPerformance's task.
                lock (sync)
                {
                    // Reading the elapsed time and restarting right away makes the next interval
                    // begin here.
                    double seconds = watch.Elapsed.TotalSeconds;
                    watch.Restart();
                    Dictionary<string, List<long>> speed = new Dictionary<string, List<long>>();
                    Dictionary<string, long[]> bytes = new Dictionary<string, long[]>();
                    Dictionary<string, string> ipv4 = new Dictionary<string, string>();
                    Dictionary<string, string> mac = new Dictionary<string, string>();
                    foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        // An adapter skipped here is absent from all four dictionaries and from
                        // CountAdapters.
                        if (SettingsExplorer.RemoveSystemAdapter && (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback || adapter.NetworkInterfaceType == NetworkInterfaceType.Tunnel))
                        {
                            continue;
                        }
                        IPv4InterfaceStatistics stat = adapter.GetIPv4Statistics();
                        long[] now = { stat.BytesReceived, stat.BytesSent };
                        long[] before;
                        // The seconds > 0 check keeps the first call, when the stopwatch has not
                        // yet run, from dividing by zero; that case falls to the zero rates below.
                        if (last.TryGetValue(adapter.Name, out before) && seconds > 0)
                        {
                            // Rate is the counter difference over the interval: going from 1000000
                            // to 4000000 received bytes over 1.5 seconds gives 2000000 per second.
                            speed[adapter.Name] = new List<long> { (long)((now[0] - before[0]) / seconds), (long)((now[1] - before[1]) / seconds) };
                        }
                        else
                        {
                            speed[adapter.Name] = new List<long> { 0, 0 };
                        }
                        bytes[adapter.Name] = now;
                        // Takes the first IPv4 unicast address and ignores IPv6 addresses.
                        UnicastIPAddressInformation ip = adapter.GetIPProperties().UnicastAddresses.FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
                        ipv4[adapter.Name] = ip == null ? "" : ip.Address.ToString();
                        // Formats each address byte as two hex digits joined by hyphens, so 0x00
                        // and 0x1A give "00-1A"; an adapter with no address bytes gives an empty
                        // string.
                        mac[adapter.Name] = string.Join("-", adapter.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
                    }
                    // Adapters missing from this pass drop out of last, so one that comes back
                    // starts again at zero rates.
                    last = bytes;
                    AdapterIPv4 = ipv4;
                    AdapterMAC = mac;
                    // Counts only the adapters kept after the filter.
                    CountAdapters = speed.Count;
                    return speed;
                }
            }
        }
    }
}
