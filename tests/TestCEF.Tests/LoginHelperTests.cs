/*
 * Tests LoginHelper's reply parsing against three literal JSON replies.
 */
using TestCEF;
using Xunit;

namespace TestCEF.Tests
{
    public class LoginHelperTests
    {
        [Fact]
        public void GetLoginDataList_GivesTheUserOnlyForCodeZeroWithData()
        {
            var users = LoginHelper.GetLoginDataList("{\"code\":\"0\",\"msg\":\"ok\",\"data\":{\"user_Name\":\"张三\",\"user_token\":\"t-1\"}}");
            Assert.Equal("张三", Assert.Single(users).user_Name);
            Assert.Equal("t-1", users[0].user_token);

            // A nonzero code gives null even when a user is present, and code "0" without data
            // also gives null rather than an empty list.
            Assert.Null(LoginHelper.GetLoginDataList("{\"code\":\"1\",\"msg\":\"bad\",\"data\":{\"user_Name\":\"张三\"}}"));
            Assert.Null(LoginHelper.GetLoginDataList("{\"code\":\"0\",\"msg\":\"ok\"}"));
        }
    }
}
