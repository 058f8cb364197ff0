/*
 * Turns a JSON payment request into a call on a native payment SDK in ./libs/Base.dll. Gen360Pay
 * parses the JSON into PayData, initialises the SDK with ids from MCommon, and only if that
 * returns 0 submits the order with the amount, a timestamp and the whole request re-serialised as
 * the data buffer. It then returns a user-facing message.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using TestCEF.Log;

namespace TestCEF.Model
{
    class SDK360
    {
        #region Dll Method Import
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string path);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr lib, string funcName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr lib);

        [DllImport("./libs/Base.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SDK360Init(string AppId, ulong QID);

        [DllImport("./libs/Base.dll")]
        public static extern int DeInit();

        [DllImport("./libs/Base.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SDK360Pay(
        string wszOrderId, // 游戏自有订单号
        int dwAmount, // 充值金额，单位为【分】
        int tOrderCreateTime, // 订单生成时间，为time()返回秒UTF时间戳
        string wszUserId, // 360用户ID，登录成功时返回
        string wszProductId, // 游戏商品ID
        string wszProductDescription, // 商品简介
        byte[] buf // 数据buf信息，json格式
        );

        #endregion
        public static string Gen360Pay(string strJSON)
        {
            int o_iResult = -1;
            PayData pay = JsonConvert.DeserializeObject<PayData>(strJSON);
            if (null != pay && null !=pay.data)
            {
                // The packet user name comes from ReadBase64.ReadB64File keyed by the request's
                // uid and is appended to the product id string passed to the SDK.
                string packet_userName = ReadBase64.ReadB64File(pay.data.uid.ToString());
                o_iResult = SDK360Init(MCommon.App_Ids, MCommon.QIH_Ids);
                string payload = JsonConvert.SerializeObject(pay);
                string userId = MCommon.U360_user_id;
                string productId = pay.data.orderNo;
                string productDesc = pay.data.desc;
                // Per the SDK parameter comment the amount is in fen, so data.amount is treated as
                // whole yuan: an amount of 12 is sent as 1200.
                int amount = pay.data.amount *100;
                WriteLog.WriteLog2(payload);
                if (0 == o_iResult)
                {
                    // The order creation time comes from MCommon.ConvertDateTimeInt for the
                    // current moment, narrowed to int as the SDK signature requires.
                    o_iResult = SDK360Pay(productId, amount, (int)MCommon.ConvertDateTimeInt(DateTime.Now), userId, "org.cups.pdf.renrezo.packet" + packet_userName, productDesc, Encoding.ASCII.GetBytes(payload));
                }
            }
            // The amount is only reported when init and pay both returned 0; otherwise the SDK's
            // code, or -1 when the JSON had no data and no SDK was called.
            if (0 != o_iResult)
            {
                return string.Format("充值失败，错误码 {0} ，请稍后再试！", o_iResult);
            }
            // Only a successful pay call leaves o_iResult at 0, so pay and pay.data are non-null
            // here; the message shows the unscaled amount.
            return string.Format("你充值的金额是 {0} ，快去游戏里兑换成金币玩游戏吧！", pay.data.amount);
        }

    }
    public class Data
    {
        public string orderNo { get; set; }
        public int amount { get; set; }
        public int uid { get; set; }
        public int pid { get; set; }
        public string desc { get; set; }
        public string payUrl { get; set; }
    }
	public class PayData
	{
		public int code { get; set; }
		public string msg { get; set; }
		public Data data { get; set; }
	}
}
