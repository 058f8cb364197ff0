/*
 * Lists local printers through the WMI Win32_Printer class, default printer first, and renders
 * them as an HTML radio-button form whose confirm button calls the page's sendPrintToServer
 * script.
 */
using System.Collections.Generic;
using System.Management;
using System.Web;

namespace TestCEF.Model
{
    public class PrintList
    {
        #region Get_Defualt_PrintName
        /// <summary>
        /// With no printers the result is just the heading and the button. Each name is
        /// HTML-encoded once and used both as the radio value and the visible label, so markup
        /// characters in a name are escaped before reaching the page.
        /// </summary>
        public static string getPrintList()
        {
            List<Printer> printers = GetPrinterList1();
            string PrintList = "请选择打印机<br />";
            
            foreach(var item in printers)
            {
                string name = HttpUtility.HtmlEncode(item.Name);
                PrintList += "<input type='radio' name='printer' value = '" + name + "' />" + name + "<br />";
            }
            PrintList += "<input type='button' onclick=\"sendPrintToServer();\" value = '确定打印' />";

            return PrintList;

        }

        public static List<Printer> GetPrinterList1()
        {
            List<Printer> list = new List<Printer> ();
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Printer"))
            {
                using (ManagementObjectCollection printerCollection = searcher.Get())
                foreach (ManagementObject printer in printerCollection)
                using (printer)
                {
                     
                        Printer item = new Printer();
                        item.Name = printer.Properties["Name"].Value.ToString();
                    // A default printer is inserted at index 0; if several reported Default as
                    // true, the last one enumerated would end up first.
                    item.Default = (bool)printer.Properties["Default"].Value;
                    if (item.Default) {
                        list.Insert(0, item);
                    }
                    else
                    {
                        list.Add(item);
                    }
                       
                    
                }
            }
            return list;
        }
        #endregion

    }
    public class Printer
    {
        public string Name { get; set; }
        public bool Default { get; set; }
        public string PortName { get; set; }
        public bool WorkOffline { get; set; }
    }
}
