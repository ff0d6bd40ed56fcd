// Stand-in for WMI (System.Management), which Mono does not implement: Win32_PnPEntity lists this machine's serial
// ports, Win32_NetworkAdapterConfiguration its network interfaces; the set methods change only these records.
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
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

    public class PropertyDataCollection
    {
        private readonly ManagementBaseObject _o;

        internal PropertyDataCollection(ManagementBaseObject o)
        {
            _o = o;
        }

        public PropertyData this[string name] => new PropertyData(name, _o[name]);
    }

    public class ManagementBaseObject : IDisposable
    {
        internal readonly Dictionary<string, object> _p;

        internal ManagementBaseObject(Dictionary<string, object> p)
        {
            _p = p;
        }

        public PropertyDataCollection Properties => new PropertyDataCollection(this);

        public object this[string name] => _p.TryGetValue(name, out var v) ? v : null;

        public object GetPropertyValue(string name) => this[name];

        public void Dispose()
        {
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(Dictionary<string, object> p) : base(p)
        {
        }

        // The WMI methods of Win32_NetworkAdapterConfiguration; they return 0 (success) as WMI does.
        public object InvokeMethod(string methodName, object[] args)
        {
            var a = args != null && args.Length > 0 ? Wmi.Strs(args[0]) : null;
            var m = Wmi.Net((string)this["SettingID"]);
            switch (methodName)
            {
                case "EnableStatic":
                    _p["IPAddress"] = a;
                    _p["IPSubnet"] = Wmi.Strs(args[1]);
                    _p["DHCPEnabled"] = false;
                    break;
                case "SetGateways":
                    _p["DefaultIPGateway"] = a;
                    break;
                case "SetDNSServerSearchOrder":
                    _p["DNSServerSearchOrder"] = a ?? m?["DNSServerSearchOrder"];
                    break;
                case "EnableDHCP":
                    foreach (var k in new[] { "IPAddress", "IPSubnet", "DefaultIPGateway" })
                    {
                        _p[k] = m?[k];
                    }
                    _p["DHCPEnabled"] = true;
                    break;
            }
            return 0u;
        }
    }

    public class ManagementClass : ManagementObject
    {
        private readonly string _cls;

        public ManagementClass(string path) : base(Wmi.Rec())
        {
            _cls = path;
        }

        public ManagementObjectCollection GetInstances() => Wmi.Query(_cls);
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string _cls = "";

        // Only "select ... from Class" is read; a where clause is ignored.
        public ManagementObjectSearcher(string queryString)
        {
            var w = queryString.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int i = Array.FindIndex(w, s => s.Equals("from", StringComparison.OrdinalIgnoreCase));
            if (i >= 0 && i + 1 < w.Length)
            {
                _cls = w[i + 1];
            }
        }

        public ManagementObjectCollection Get() => Wmi.Query(_cls);

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementBaseObject> _list;

        internal ManagementObjectCollection(IEnumerable<Dictionary<string, object>> recs)
        {
            _list = recs.Select(r => (ManagementBaseObject)new ManagementObject(r)).ToList();
        }

        public int Count => _list.Count;

        public List<ManagementBaseObject>.Enumerator GetEnumerator() => _list.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _list.GetEnumerator();

        public void Dispose()
        {
        }
    }

    internal static class Wmi
    {
        // The adapter records for the life of the process, so a later query sees what the set methods changed.
        private static List<Dictionary<string, object>> _nets;

        internal static Dictionary<string, object> Rec() => new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal static ManagementObjectCollection Query(string cls)
        {
            switch (cls.ToLowerInvariant())
            {
                case "win32_pnpentity":
                    return new ManagementObjectCollection(SerialPort.GetPortNames().Select(s =>
                    {
                        var r = Rec();
                        r["Name"] = "COM port (" + s + ")";
                        return r;
                    }));
                case "win32_networkadapterconfiguration":
                    return new ManagementObjectCollection(_nets ?? (_nets = ReadNets()));
            }
            return new ManagementObjectCollection(new Dictionary<string, object>[0]);
        }

        // The machine's own values for an adapter, read afresh.
        internal static Dictionary<string, object> Net(string id) => ReadNets().FirstOrDefault(r => (string)r["SettingID"] == id);

        internal static string[] Strs(object o)
        {
            if (o is string s)
            {
                return new[] { s };
            }
            return (o as IEnumerable)?.Cast<object>().Select(x => x.ToString()).ToArray();
        }

        private static List<Dictionary<string, object>> ReadNets()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Select((n, i) =>
            {
                var ip = n.GetIPProperties();
                var uni = ip.UnicastAddresses.Where(u => u.Address.AddressFamily == AddressFamily.InterNetwork).ToList();
                var r = Rec();
                r["Index"] = (uint)i;
                r["SettingID"] = n.Id;
                r["Description"] = n.Description;
                r["IPAddress"] = V4(uni.Select(u => u.Address));
                r["IPSubnet"] = V4(uni.Select(u => u.IPv4Mask));
                r["DefaultIPGateway"] = V4(ip.GatewayAddresses.Select(g => g.Address));
                r["DNSServerSearchOrder"] = V4(ip.DnsAddresses);
                r["DHCPEnabled"] = ip.GetIPv4Properties()?.IsDhcpEnabled ?? false;
                r["IPEnabled"] = uni.Count > 0;
                return r;
            }).ToList();
        }

        private static string[] V4(IEnumerable<IPAddress> a)
        {
            var s = a.Where(x => x != null && x.AddressFamily == AddressFamily.InterNetwork).Select(x => x.ToString()).ToArray();
            return s.Length > 0 ? s : null;
        }
    }
}
