using System.Text;
using Communication;
using FMConfiguration;
using Xunit;

namespace Tests
{
    public class ParserTests
    {
        static ParserResult Feed(Parser parser, string text)
        {
            var result = ParserResult.Parsing;
            foreach (var b in Encoding.ASCII.GetBytes(text))
                result = parser.addByte(b);
            return result;
        }

        [Fact]
        public void CfgStatusCompletesAtThirteenBytes()
        {
            var parser = new ParserCfgSts();
            Assert.Equal(ParserResult.Parsing, Feed(parser, "@cfg_sts#10\r"));
            Assert.Equal(ParserResult.Completed, Feed(parser, "\n"));
        }
    }
}
