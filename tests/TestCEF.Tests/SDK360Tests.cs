/*
 * Drives SDK360.Gen360Pay against the native library loaded from ./libs. The MCommon settings that
 * Gen360Pay reads are set for each test.
 */
using System.Runtime.InteropServices;
using TestCEF.Model;
using Xunit;

namespace TestCEF.Tests
{
    public class SDK360Tests
    {
        // The stand-in's own switch: billing answers unpaid unless a test sets it.
        [DllImport("./libs/Base.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void StandIn_SetPaid(int paid);

        private const string Pay = "{\"code\":0,\"msg\":\"ok\",\"data\":{\"orderNo\":\"O-1\",\"amount\":12,\"uid\":7,\"pid\":1,\"desc\":\"pack\"}}";

        /// <summary>
        /// xUnit builds a new instance for each test, so both tests start with these settings even
        /// after the second test clears App_Ids.
        /// </summary>
        public SDK360Tests()
        {
            MCommon.App_Ids = "app-1";
            MCommon.QIH_Ids = 360;
        }

        [Fact]
        public void Gen360Pay_ReportsTheAmountOnlyWhenPaid()
        {
            Assert.Equal("充值失败，错误码 3 ，请稍后再试！", SDK360.Gen360Pay(Pay));
            StandIn_SetPaid(1);
            // The finally block puts the switch back to unpaid, so a failed assert cannot leave
            // later tests running against a paid state.
            try
            {
                Assert.Equal("你充值的金额是 12 ，快去游戏里兑换成金币玩游戏吧！", SDK360.Gen360Pay(Pay));
            }
            finally
            {
                StandIn_SetPaid(0);
            }
        }

        [Fact]
        public void Gen360Pay_FailsAtInitOrWithoutData()
        {
            // A reply without data gives code -1. Clearing App_Ids makes init fail with code 1
            // even though the reply is complete.
            Assert.Equal("充值失败，错误码 -1 ，请稍后再试！", SDK360.Gen360Pay("{\"code\":0,\"msg\":\"ok\"}"));
            MCommon.App_Ids = "";
            Assert.Equal("充值失败，错误码 1 ，请稍后再试！", SDK360.Gen360Pay(Pay));
        }
    }
}
