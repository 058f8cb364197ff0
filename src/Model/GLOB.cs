/*
 * Data shapes for a JSON printer driver list (a status code, a message and a list of driver
 * entries) plus the window message ids the app's forms work with.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Management;
using Newtonsoft.Json;
using System.Drawing.Printing;

namespace TestCEF.Model
{
    public class DataItem
    {
        public string Node { get; set; }
        public string Name { get; set; }
        public string DownloadUrl { get; set; }
        public string DevName { get; set; }
        public string DriverDate { get; set; }
        public string ProblemCode { get; set; }
        public string DeviceInstanceID { get; set; }
        public string Version { get; set; }
        public string IsUpDate { get; set; }

    }
    /// <summary>
    /// Matches a response body of the form {code, msg, data:[...]}, with each data entry mapped
    /// onto a DataItem by property name.
    /// </summary>
    public class PrinterDriverList
    {
        public int code { get; set; }
        public string msg { get; set; }
        public List<DataItem> data { get; set; }
    }
    /// <summary>
    /// WM_ENDSESSION and WM_QUERYENDSESSION carry the standard Windows values; the MY_MSG_ ids are
    /// numbers of the app's own.
    /// </summary>
    class MY_MSG
    {
        //自定义消息
        public static readonly uint MY_MSG_USERLOGINED = 1641U;
        public static readonly uint MY_MSG_IS_LINGHTTHEME = 1642U;
        public static readonly uint MY_MSG_MAINFORM_MIN = 1649U;
        public static readonly uint MY_MSG_MAINFORM_LEAVE = 1650U;
        public static readonly uint MY_MSG_CHANGE_DPI = 1651U;
        public static readonly uint WM_ENDSESSION = 22U;
        public static readonly uint WM_QUERYENDSESSION = 17U;
        public static readonly uint WM_TASKBAR_CREATED = 49286U;
    }
}
