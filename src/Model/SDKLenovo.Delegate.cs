/*
 * Declares three delegate types, for a login string, a logout error code, and a pay return code
 * with its order number.
 */
namespace TestCEF.Model
{
    partial class SDKLenovo
    {
        // 回调函数的委托，形状与本类的三个回调一致
        public delegate void LYSDK_LOGIN_CALLBACKDelegate(string loginInfo);
        public delegate void LYSDK_LOGOUT_CALLBACKDelegate(int errorCode);
        public delegate void LYSDK_PAYSTATUS_CALLBACKDelegate(int nRetCode, string orderNum);
    }
}
