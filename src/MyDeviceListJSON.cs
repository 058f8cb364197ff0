/*
 * RootObject pairs an integer code and message with a list of Data entries, each identifying one
 * computer by UUID and nickname.
 */
using System.Collections.Generic;

namespace TestCEF
{
    public class MyDeviceListJSON
    {
        public class Data
        {
            public string UUID { get; set; }
            public string ComputerNickName { get; set; }
            /// <summary>
            /// Type and status are bare integers with no meaning defined here.
            /// </summary>
            public int ComputerType { get; set; }
            public int ComputerStatus { get; set; }
            public string AddTime { get; set; }
        }

        public class RootObject
        {
            public int code { get; set; }
            public string msg { get; set; }
            public List<Data> data { get; set; }
        }
    }
}
