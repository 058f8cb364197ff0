/*
 * Holds the trade number and trade URL nested in a reply's data.
 */
namespace TestCEF.Model
{
    public class OrderNoData
    {
        public string tradeNo { get; set; }
        public string tradeUrl { get; set; }
    }
}
