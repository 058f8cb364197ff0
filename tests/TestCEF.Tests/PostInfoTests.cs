/*
 * Checks that PostInfo's two upload calls return the service's JSON reply text, which is parsed
 * here to test its code and message.
 */
using Newtonsoft.Json.Linq;
using TestCEF.Model;
using Xunit;

namespace TestCEF.Tests
{
    // test.sh starts stubs/vendor_service.py and points http_proxy at it.
    public class PostInfoTests
    {
        [Fact]
        public void PostDeviceDriversInfo_ReturnsTheServiceReply()
        {
            string info = "pc-1";
            JObject reply = JObject.Parse(PostInfo.PostDeviceDriversInfo("<Drivers><Driver Name='HP' /></Drivers>", ref info));
            Assert.Equal(0, (int)reply["code"]);
            // The msg is expected to begin with update/post, which tells this reply apart from the
            // network-printer one.
            Assert.StartsWith("update/post", (string)reply["msg"]);
        }

        [Fact]
        public void PostNetworkPrinterInfo_ReturnsTheServiceReply()
        {
            JObject reply = JObject.Parse(PostInfo.PostNetworkPrinterInfo("[{\"ip\":\"127.0.0.1\",\"mfg\":\"HP\"}]"));
            Assert.Equal(0, (int)reply["code"]);
            Assert.StartsWith("network_printer/post", (string)reply["msg"]);
        }

        [Fact]
        public void PostNetworkPrinterInfo_ReturnsTheLastRefusalAfterRetrying()
        {
            // A body that is not JSON is refused each time. The call is expected to still return
            // the last refusal, not empty text, so the reply parses and carries a nonzero code.
            JObject reply = JObject.Parse(PostInfo.PostNetworkPrinterInfo("not json"));
            Assert.NotEqual(0, (int)reply["code"]);
            Assert.Contains("does not parse", (string)reply["msg"]);
        }
    }
}
