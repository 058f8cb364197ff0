/*
 * Describes a reply about computers: Root pairs an integer code and a message with a list of
 * DataItem entries, each giving one computer's name, system and hardware as plain strings.
 */
using System.Collections.Generic;

namespace TestCEF
{
    public class GetMyDeviceByUUID
    {
        public class DataItem
        {
            public string ComputerName { get; set; }
            public string OSName { get; set; }
            public string FullName { get; set; }
            /// <summary>
            /// Kept as a string like every other field, so no date parsing or format check happens
            /// here.
            /// </summary>
            public string InstallDate { get; set; }
            public string CPU { get; set; }
            public string Memory { get; set; }
            public string VideoCard { get; set; }
            public string MainBoard { get; set; }
            public string HardDisk { get; set; }
            public string Display { get; set; }
            public string CDROM { get; set; }
            public string SoundCard { get; set; }
            public string NetworkCard { get; set; }
        }

        public class Root
        {
            public int code { get; set; }
            public string msg { get; set; }
            public List<DataItem> data { get; set; }
        }
    }
}
