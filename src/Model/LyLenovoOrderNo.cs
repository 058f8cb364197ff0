/*
 * Carries a reply made of a code, a message and order data.
 */
namespace TestCEF.Model
{
    public class LyLenovoOrderNo
    {
        public int code { get; set; }
        public string message { get; set; }
        public OrderNoData data { get; set; }
    }
}
