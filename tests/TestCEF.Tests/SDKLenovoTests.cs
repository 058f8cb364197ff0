/*
 * Tests SDKLenovo's login flow and its order reply, setting the MCommon values each call reads
 * before making the call.
 */
using System;
using Newtonsoft.Json;
using TestCEF.Model;
using Xunit;

namespace TestCEF.Tests
{
    public class SDKLenovoTests
    {
        [Fact]
        public void LidLogin_KeepsTheTokenUntilLogout()
        {
            MCommon.LY_AppInfo = "app-info";
            SDKLenovo.LYLenovoInit();
            SDKLenovo.LYSDK_LidLogin(IntPtr.Zero);
            Assert.False(string.IsNullOrEmpty(MCommon.LY_Token));
            SDKLenovo.LYSDK_LidLogout();
            Assert.Equal(string.Empty, MCommon.LY_Token);

            // With an empty LY_AppInfo, init and login still run without throwing, but the token
            // stays empty.
            MCommon.LY_AppInfo = "";
            SDKLenovo.LYLenovoInit();
            SDKLenovo.LYSDK_LidLogin(IntPtr.Zero);
            Assert.Equal(string.Empty, MCommon.LY_Token);
        }

        [Fact]
        public void GenLenovoPay_ReturnsTheReplyForTheOrder()
        {
            MCommon.LY_PriKey = "key";
            // The reply is JSON text that deserializes to LyLenovoOrderNo, whose data.tradeNo
            // carries the orderNo given. A nonzero code gives null instead.
            string reply = SDKLenovo.GenLenovoPay("{\"code\":0,\"data\":{\"orderNo\":\"LY-9\",\"amount\":5}}", IntPtr.Zero);
            LyLenovoOrderNo order = JsonConvert.DeserializeObject<LyLenovoOrderNo>(reply);
            Assert.Equal(0, order.code);
            Assert.Equal("LY-9", order.data.tradeNo);

            Assert.Null(SDKLenovo.GenLenovoPay("{\"code\":1,\"msg\":\"no order\"}", IntPtr.Zero));
        }
    }
}
