/*
 * Wraps a native login and payment library by declaring its exports, the callbacks it invokes, and
 * two entry points. LYLenovoInit registers the login and logout callbacks, which keep
 * MCommon.LY_Token at the latest token or empty. GenLenovoPay takes the data object from a pay
 * JSON, passes it with MCommon.LY_PriKey to LYSDK_Pay, and decodes the zero-terminated reply
 * buffer. The delegates live in static fields so they stay referenced while the native side holds
 * them.
 */
using System;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using TestCEF.Log;

namespace TestCEF.Model
{
    partial class SDKLenovo
    {
        #region 联想 Lid 系统登录 字段
        /// <summary>
        /// Win32 dynamic loading: load a library by path, look up an export by name, release the
        /// library.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        static extern IntPtr LoadLibrary(string path);
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        static extern IntPtr GetProcAddress(IntPtr lib, String funcName);
        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        static extern bool FreeLibrary(IntPtr lib);


        // 用于初始化Lid
        [DllImport("./libs/LYSDK2.dll")]
        public static extern int LYSDK_LidInit(string appInfo, LYSDK_LOGIN_CALLBACKDelegate LYSDK_LOGIN_CALLBACK, LYSDK_LOGOUT_CALLBACKDelegate LYSDK_LOGOUT_CALLBACK);

        // 用于获取登录状态
        [DllImport("./libs/LYSDK2.dll")]
        public static extern int LYSDK_LidGetLoginStatus(byte[] buf, int bufLen);

        // 登录Lid
        [DllImport("./libs/LYSDK2.dll")]
        public static extern int LYSDK_LidLogin(IntPtr handle);

        // 退出登录
        [DllImport("./libs/LYSDK2.dll")]
        public static extern int LYSDK_LidLogout();

        // 关闭账户模块
        [DllImport("./libs/LYSDK2.dll")]
        public static extern int LYSDK_LidClose();

        //Token支付，此支付方式不会下墨跟出纸
        [DllImport("./libs/LYSDK2.dll")]
        public static extern int LYSDK_PayByToken(IntPtr handle, string prikey,
                string in_param, string token, byte[] outbufer,
                int outbuferLenght, LYSDK_PAYSTATUS_CALLBACKDelegate lYSDK_PAYSTATUS_CALLBACK);

        //设备二维码支付
        [DllImport("./libs/LYSDK2.dll")]
        public static extern int LYSDK_PayByDeviceID(IntPtr handle, string prikey,
                string in_param, byte[] outbufer, int outbuferLenght,
                LYSDK_PAYSTATUS_CALLBACKDelegate lYSDK_PAYSTATUS_CALLBACK);

        /// <summary>
        /// General payment call used by GenLenovoPay; the reply is written into outbufer up to
        /// outbuferLenght bytes, and status is reported through the callback.
        /// </summary>
        [DllImport("./libs/LYSDK2.dll")]
        public static extern int LYSDK_Pay(IntPtr handle, string prikey,
                string in_param, byte[] outbufer, int outbuferLenght,
                LYSDK_PAYSTATUS_CALLBACKDelegate lYSDK_PAYSTATUS_CALLBACK);

        //获取设备ID
        [DllImport("./libs/LYSDK2.dll")]
        public static extern int LYSDK_GetDeviceID(string appInfo,
              byte[] outbufer, int outbuferLenght);
        #endregion

        #region 联想 Lid 系统登录 回调函数
        /*
 *  当登录成功或者Tonken失效之后，会自动调用该函数返回最新的token数据
 *  SDK内部不做登录状态判断，该回调函数内可实现以下业务：
 *  1.    获取账户数据，更新界面数据展示与当前账户相关信息；
 *  2.    Lid_GetLoginStatus返回-400、-434、-410、-418执行LoggedOut退出登录操作
 *  3.    当Lid不能访问时显示登录状态失败状态，并禁用登录功能。
 *
 * 函数输出参数：
 *  nErrno：
 *      0：调用成功（获取登陆态成功、或者拉起登录框登登录成功）
 *      -31：系统账户信息错误
 *      -32：网络异常，无法连接Lid
 *      -32565:软件无权限访问Lid接口
 *      10：用户关闭登录对话框
 *  wszToken：安全令牌Token
 *  wszSysAccount：系统账户标示SSO ticket
 */
        public static void LYSDK_LOGIN_CALLBACK(string loginInfo)
        {
            // JObject.Parse throws on text that is not JSON, and nErrno is required because
            // casting a missing key to int throws.
            JObject info = JObject.Parse(loginInfo);
            int nErrno = (int)info["nErrno"];
            // Any non-zero nErrno, such as -32 or 10, sets the token to empty rather than leaving
            // an older value in place.
            MCommon.LY_Token = 0 == nErrno ? (string)info["wszToken"] : string.Empty;
            WriteLog.WriteLog2("LYSDK_LOGIN_CALLBACK nErrno: " + nErrno);
        }

        /*
     *  当退出登陆成功之后，会回调此函数，参数为退出登陆返回值
     *
     * 函数输出参数：
     *  0：退出登陆成功；
     *  其他: 退出登录失败。
     */
        public static void LYSDK_LOGOUT_CALLBACK(int errorCode)
        {
            // Only a successful logout clears the token; on failure the previous token is kept.
            if (0 == errorCode)
            {
                MCommon.LY_Token = string.Empty;
            }
            WriteLog.WriteLog2("LYSDK_LOGOUT_CALLBACK errorCode: " + errorCode);
        }

        /*
         *  调用支付接口后，会回调此函数，参数为支付接口返回值
         *
         * 函数输出参数：
         *  nRetCode：
         *  0：支付成功；
         *  -31：价格不一致支付失败；
         *  -32:删除tocken账户，有界面弹框提示支付失败；
         *  34:调用支付接口成功，用户取消支付，或者点击关闭按钮；
         *  -33：系统数据库出错；
         *  -34：业务处理失败；
         *  -35：用户扣费失败；
         *  -36：其他错误；
         *  -37: 不能关单，关单失败
         *  10:用户取消支付
         *  40:扫码枪扫码二维码后，被SDK识别为支付宝二维码
         *  50:扫码枪扫码二维码后，被SDK识别为微信二维码
         *  60:扫码枪扫码二维码后，被SDK识别为联想二维码
         *  70:扫码枪扫码二维码后，被SDK识别为京东二维码
         *  80:扫码枪扫码二维码后，被SDK识别为银行二维码
         *
         *  szOrderNum: 订单号
         */
        public static void LYSDK_PAYSTATUS_CALLBACK(int nRetCode, string orderNum)
        {
            // Only logs; the payment result is not stored.
            WriteLog.WriteLog2("LYSDK_PAYSTATUS_CALLBACK orderNum: " + orderNum + " nRetCode: " + nRetCode);
        }
        #endregion

        // SDK 保存着回调，委托须一直被引用，以免被垃圾回收
        private static LYSDK_LOGIN_CALLBACKDelegate loginCallback;
        private static LYSDK_LOGOUT_CALLBACKDelegate logoutCallback;
        private static LYSDK_PAYSTATUS_CALLBACKDelegate payStatusCallback;

        /// <summary>
        /// The LYSDK_LidInit result code is only logged, not returned or checked.
        /// </summary>
        public static void LYLenovoInit()
        {
            loginCallback = LYSDK_LOGIN_CALLBACK;
            logoutCallback = LYSDK_LOGOUT_CALLBACK;
            int code = LYSDK_LidInit(MCommon.LY_AppInfo, loginCallback, logoutCallback);
            WriteLog.WriteLog2("LYSDK_LidInit: " + code);
        }

        /// <summary>
        /// Pays for the pay JSON's data object and returns the SDK's reply (LyLenovoOrderNo's
        /// shape); null when the JSON has no data object.
        /// </summary>
        public static string GenLenovoPay(string strJSON, IntPtr selfHandle)
        {
            // The as-cast yields null both when data is absent and when it is not an object, such
            // as an array.
            JObject data = JObject.Parse(strJSON)["data"] as JObject;
            if (null == data)
            {
                return null;
            }
            // Fixed 4096-byte reply buffer whose length is passed to the SDK as the limit.
            byte[] buf = new byte[4096];
            // Stored in the static field before the call for the same lifetime reason; each call
            // replaces the previous delegate.
            payStatusCallback = LYSDK_PAYSTATUS_CALLBACK;
            // data is serialised without whitespace as in_param; the buffer is decoded whatever
            // code is returned.
            int code = LYSDK_Pay(selfHandle, MCommon.LY_PriKey, data.ToString(Newtonsoft.Json.Formatting.None), buf, buf.Length, payStatusCallback);
            WriteLog.WriteLog2("LYSDK_Pay: " + code);
            // The reply ends at the first zero byte: a 120-byte reply leaves buf[120] at 0, so len
            // is 120. If the SDK writes nothing, len is 0 and an empty string results; with no
            // zero byte all 4096 bytes are decoded.
            int len = Array.IndexOf(buf, (byte)0);
            return Encoding.UTF8.GetString(buf, 0, len < 0 ? buf.Length : len);
        }
    }
}
