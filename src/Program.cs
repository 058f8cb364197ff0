/*
 * Runs one command-line job and exits. The first argument picks the command; a second argument,
 * when present, is read whole as text before any branch is chosen. Each branch calls a model or
 * service method and prints its result. The Lenovo login branch prints the shared MCommon.LY_Token
 * after login and again after logout. The exit code is 0 when a command ran, 1 for a login reply
 * with no user, and 2 for an unknown command or missing arguments, which also prints the usage
 * line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TestCEF.Model;

namespace TestCEF
{
    /// <summary>
    /// The program's start: one command a job, each calling the model and service layer and
    /// printing what it returns. The window that hosted these is not part of this code.
    /// </summary>
    static class Program
    {
        const string Usage = "usage: TestCEF.exe printers | drivers <xml file> <info> | network-printers <json file> | pay360 <json file> | lenovo-login | paylenovo <json file> | login-reply <json file>";

        static int Main(string[] args)
        {
            // With no arguments the command is empty, matches no branch and ends at the usage line
            // with exit code 2.
            string command = args.Length > 0 ? args[0] : string.Empty;
            // This is null when no second argument is given. The file-based branches test for
            // null, so a command given without its file falls through to the usage line.
            string file = args.Length > 1 ? File.ReadAllText(args[1]) : null;
            if (command == "printers")
            {
                Console.WriteLine(PrintList.getPrintList());
            }
            else if (command == "drivers" && args.Length == 3)
            {
                // info goes in by ref, so PostDeviceDriversInfo may change it, but only the
                // returned value is printed.
                string info = args[2];
                Console.WriteLine(PostInfo.PostDeviceDriversInfo(file, ref info));
            }
            else if (command == "network-printers" && file != null)
            {
                Console.WriteLine(PostInfo.PostNetworkPrinterInfo(file));
            }
            else if (command == "pay360" && file != null)
            {
                Console.WriteLine(SDK360.Gen360Pay(file));
            }
            else if (command == "lenovo-login")
            {
                // Init runs before login here and before paying below. The token printed after
                // logout shows what logout left, which SDKLenovoTests expects to be empty.
                SDKLenovo.LYLenovoInit();
                SDKLenovo.LYSDK_LidLogin(IntPtr.Zero);
                Console.WriteLine("token: " + MCommon.LY_Token);
                SDKLenovo.LYSDK_LidLogout();
                Console.WriteLine("token: " + MCommon.LY_Token);
            }
            else if (command == "paylenovo" && file != null)
            {
                SDKLenovo.LYLenovoInit();
                Console.WriteLine(SDKLenovo.GenLenovoPay(file, IntPtr.Zero));
            }
            else if (command == "login-reply" && file != null)
            {
                List<LoginHelper.LoginData> users = LoginHelper.GetLoginDataList(file);
                // GetLoginDataList gives null, not an empty list, when the reply's code is not "0"
                // or it has no data, so null is the only case to check here.
                if (null == users)
                {
                    Console.WriteLine("the reply holds no user");
                    return 1;
                }
                foreach (LoginHelper.LoginData user in users)
                {
                    Console.WriteLine(user.user_Name + " " + user.user_token);
                }
            }
            else
            {
                Console.WriteLine(Usage);
                return 2;
            }
            return 0;
        }
    }
}
