using System.Collections.Generic;
using Newtonsoft.Json;

namespace TestCEF
{
    /// <summary>
    /// Shape of the sign-in reply, holding the user's profile and token.
    /// </summary>
    public class LoginHelper
    {
        public class LoginData
        {
            public string user_id { get; set; }
            public string user_Name { get; set; }
            public string user_level { get; set; }
            public string user_score { get; set; }
            public string user_signature { get; set; }
            public string user_true_name { get; set; }
            public string user_Gender { get; set; }
            public string user_AvatarURL { get; set; }
            public string user_birthday { get; set; }
            public string user_phone_number { get; set; }
            public string user_token { get; set; }
        }

        public class RootObject
        {
            /// <summary>
            /// The code is a string here, unlike the integer code in the device replies, so compare
            /// it as text.
            /// </summary>
            public string code { get; set; }
            public string msg { get; set; }
            public LoginData data { get; set; }
        }

        /// <summary>
        /// Returns a list holding the reply's user when its code is "0" and it has data; otherwise
        /// null, so callers must check the result before using it.
        /// </summary>
        public static List<LoginData> GetLoginDataList(string strJSON)
        {
            RootObject root = JsonConvert.DeserializeObject<RootObject>(strJSON);
            if (null == root || "0" != root.code || null == root.data)
            {
                return null;
            }
            return new List<LoginData> { root.data };
        }
    }
}
