/*
 * Turns a small HTML page into a PDF and checks that the paper size and orientation named in the
 * head comment decide the page box.
 */
using System.Text;
using Pegasus.Opera3SE.Transformation;
using Xunit;

namespace Server.Tests
{
    public class TransformTests
    {
        [Fact]
        public void HtmlToPdf_MakesAPdfOfTheHeadersPaperSize()
        {
            string html = "<html><head><!-- papersize=A4,orientation=landscape,TabSize=36,TabChar=[T] --></head>"
                        + "<body><p>Invoice[T]123</p><p>Total[T]45.00</p></body></html>";

            // Transform reports through out parameters. A true return with status "P" is taken as
            // success.
            bool done = new Transform_HTML_PDF().Transform(Encoding.UTF8.GetBytes(html), out byte[] pdf, out string status, out string statusText);

            Assert.True(done, statusText);
            Assert.Equal("P", status);
            // Decoding as ASCII keeps the PDF header and dictionary text searchable for the checks
            // below.
            string text = Encoding.ASCII.GetString(pdf);
            Assert.StartsWith("%PDF", text);
            // A4 landscape: 842 x 595 points.
            Assert.Matches(@"/MediaBox\s*\[\s*0 0 841\.89\d* 595\.2\d*\s*\]", text);
        }
    }
}
