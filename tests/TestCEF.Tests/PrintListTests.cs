using TestCEF.Model;
using Xunit;

namespace TestCEF.Tests
{
    // test.sh adds the CUPS printers Office_Laser and R&D<1>, the second as the default.
    public class PrintListTests
    {
        [Fact]
        public void GetPrintList_PutsTheDefaultFirstAndEncodesNames()
        {
            string html = PrintList.getPrintList();

            Assert.StartsWith("请选择打印机<br /><input type='radio' name='printer' value = 'R&amp;D&lt;1&gt;' />R&amp;D&lt;1&gt;<br />", html);
            Assert.Contains("value = 'Office_Laser' />Office_Laser<br />", html);
            Assert.EndsWith("<input type='button' onclick=\"sendPrintToServer();\" value = '确定打印' />", html);
        }
    }
}
