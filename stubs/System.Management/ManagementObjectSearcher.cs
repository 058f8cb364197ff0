// Stand-in for Windows' WMI (System.Management), which Mono does not implement. It answers only
// the Win32_Printer query that PrintList makes, from this machine's printers as
// System.Drawing.Printing lists them (Mono reads them from CUPS).
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            if (!query.Trim().EndsWith("FROM Win32_Printer", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Only Win32_Printer is answered here: " + query);
            string defaultName = new PrinterSettings().PrinterName;
            List<ManagementObject> printers = new List<ManagementObject>();
            foreach (string name in PrinterSettings.InstalledPrinters)
            {
                ManagementObject printer = new ManagementObject();
                printer.Properties.Add("Name", name);
                // Each object holds only Name and Default, while real Win32_Printer objects carry
                // many more properties. Asking the indexer for any other name throws
                // KeyNotFoundException from the dictionary.
                printer.Properties.Add("Default", name == defaultName);
                printers.Add(printer);
            }
            return new ManagementObjectCollection(printers);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : IDisposable
    {
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

        public void Dispose()
        {
        }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> properties = new Dictionary<string, PropertyData>();

        public PropertyData this[string name]
        {
            get { return properties[name]; }
        }

        internal void Add(string name, object value)
        {
            properties[name] = new PropertyData { Value = value };
        }
    }

    public class PropertyData
    {
        public object Value { get; internal set; }
    }
}
