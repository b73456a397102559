// Stand-in for the framework's System.Management (WMI) on systems without Windows. It holds only
// the types and members that Form1 calls, and serves the UWF classes of the thin client from the
// folder named by the UWF_STATE variable (default "uwf-state" in the current folder): one plain
// text file a value, named Class.Property, which the uwfmgr stand-in of stubs/bin writes too.
// Win32_OperatingSystem's free memory comes from /proc/meminfo.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ObjectGetOptions
    {
    }

    public class InvokeMethodOptions
    {
    }

    public class ManagementPath
    {
        public ManagementPath(string path)
        {
            Path = path;
        }

        public string Path { get; set; }
    }

    public class ManagementScope
    {
        public ManagementScope(string path)
        {
            Path = new ManagementPath(path);
        }

        public ManagementPath Path { get; set; }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        public string QueryString { get; set; }
    }

    public class ManagementBaseObject
    {
    }

    public class ManagementObject : ManagementBaseObject
    {
        private readonly string className;

        internal ManagementObject(string className)
        {
            this.className = className;
        }

        public object this[string propertyName]
        {
            get { return GetPropertyValue(propertyName); }
        }

        public object GetPropertyValue(string propertyName)
        {
            // Values come back typed by their text, not by the property's CIM type. A number is
            // always a boxed ulong here, whereas WMI gives a uint32 property as UInt32, and any
            // value that parses as a bool becomes a bool.
            string text = UwfState.Read(className, propertyName);
            bool flag;
            ulong number;
            if (bool.TryParse(text, out flag))
            {
                return flag;
            }
            if (ulong.TryParse(text, out number))
            {
                return number;
            }
            return text;
        }

        public object InvokeMethod(string methodName, object[] args)
        {
            // UWF_Filter's Enable and Disable set the state of the next session; the current one
            // changes only with a restart.
            if (className == "UWF_Filter" && (methodName == "Enable" || methodName == "Disable"))
            {
                UwfState.Write(className, "NextEnabled", methodName == "Enable" ? "True" : "False");
                return 0u;
            }
            throw new NotSupportedException(className + " has no method " + methodName);
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            // The in-parameters and options are ignored, and the result is an empty object instead
            // of WMI's out-parameters object carrying ReturnValue.
            InvokeMethod(methodName, (object[])null);
            return new ManagementBaseObject();
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ManagementClass
    {
        private readonly string className;

        public ManagementClass(string path, string className, ObjectGetOptions options)
        {
            // The scope path and options are ignored, while the real class connects to the
            // namespace that the path names.
            this.className = className;
        }

        public ManagementObjectCollection GetInstances()
        {
            return UwfState.Instances(className);
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ObjectQuery query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            // Only "SELECT * FROM Class" is asked: the class is the word after FROM.
            string[] words = query.QueryString.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int from = Array.FindIndex(words, w => w.Equals("FROM", StringComparison.OrdinalIgnoreCase));
            // Any WHERE clause is ignored, so each known class yields its single instance, unlike
            // WMI, which filters by the query.
            return UwfState.Instances(words[from + 1]);
        }
    }

    internal static class UwfState
    {
        // Each class with one instance, and its properties' values before anything changes them.
        private static readonly Dictionary<string, Dictionary<string, string>> Defaults = new Dictionary<string, Dictionary<string, string>>
        {
            { "UWF_Filter", new Dictionary<string, string> { { "CurrentEnabled", "False" }, { "NextEnabled", "False" } } },
            { "UWF_OverlayConfig", new Dictionary<string, string> { { "Type", "0" }, { "MaximumSize", "1024" } } },
            { "UWF_Overlay", new Dictionary<string, string> { { "WarningOverlayThreshold", "512" }, { "CriticalOverlayThreshold", "1024" }, { "OverlayConsumption", "0" } } },
            { "UWF_Servicing", new Dictionary<string, string> { { "ServicingEnabled", "False" } } },
            { "Win32_OperatingSystem", new Dictionary<string, string>() },
        };

        internal static ManagementObjectCollection Instances(string className)
        {
            var items = new List<ManagementObject>();
            if (Defaults.ContainsKey(className))
            {
                items.Add(new ManagementObject(className));
            }
            else
            {
                throw new InvalidOperationException("Invalid class " + className);
            }
            return new ManagementObjectCollection(items);
        }

        internal static string Read(string className, string propertyName)
        {
            if (className == "Win32_OperatingSystem")
            {
                return Meminfo(propertyName == "FreePhysicalMemory" ? "MemAvailable:" : null);
            }
            if (className == "UWF_Overlay" && propertyName == "AvailableSpace")
            {
                return (long.Parse(Read("UWF_OverlayConfig", "MaximumSize")) - long.Parse(Read(className, "OverlayConsumption"))).ToString();
            }
            string file = Path.Combine(Folder(), className + "." + propertyName);
            if (File.Exists(file))
            {
                return File.ReadAllText(file).Trim();
            }
            string value;
            if (Defaults[className].TryGetValue(propertyName, out value))
            {
                return value;
            }
            throw new InvalidOperationException("Not found " + className + "." + propertyName);
        }

        internal static void Write(string className, string propertyName, string value)
        {
            Directory.CreateDirectory(Folder());
            File.WriteAllText(Path.Combine(Folder(), className + "." + propertyName), value);
        }

        private static string Folder()
        {
            return Environment.GetEnvironmentVariable("UWF_STATE") ?? "uwf-state";
        }

        // The figure in kB of one /proc/meminfo line, as Win32_OperatingSystem gives it in KB.
        private static string Meminfo(string key)
        {
            foreach (string line in File.ReadAllLines("/proc/meminfo"))
            {
                if (key != null && line.StartsWith(key))
                {
                    return line.Substring(key.Length).Trim().Split(' ')[0];
                }
            }
            throw new InvalidOperationException("Not found Win32_OperatingSystem." + key);
        }
    }
}
