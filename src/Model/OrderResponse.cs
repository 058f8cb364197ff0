/*
 * Holds an order reply as settable properties: integer codes, amount and expiry alongside text for
 * a message, a QR code and a trace id.
 */
namespace TestCEF.Model
{
    public class OrderResponse
    {
        public int dwTicket { get; set; }
        public int nErrno { get; set; }
        public string wszMsg { get; set; }
        public string wszQrCode { get; set; }
        public int dwAmount { get; set; }
        public int tExpireTime { get; set; }
        public int dwLive { get; set; }
        public string wszTraceId { get; set; }
    }
}
