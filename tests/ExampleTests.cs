using System;
using System.IO;
using Xunit;

namespace WelmeTra.Tests
{
    public class ExampleTests
    {
        private static (int, string) Run(params string[] args)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                return (BeraExample.Program.Main(args), output.ToString());
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [Fact]
        public void ExamplePrintsBothResults()
        {
            var (code, output) = Run("50", "16", "1001010", "000000", "8", "9");

            Assert.Equal(0, code);
            Assert.Contains("<MessageCount>50</MessageCount>", output);
            Assert.Contains("<result messagelength=\"9\">", output);
        }

        [Theory]
        [InlineData("Only texts containing 0s or 1s can be converted to BitArray", "50", "16", "10x1", "00")]
        [InlineData("seed.Length != generator.Length - 1", "50", "16", "1001010", "00000")]
        [InlineData("messageLength <= 0")]
        public void ExamplePrintsTheMessageOfAWrongArgument(string message, params string[] args)
        {
            var (code, output) = Run(args);

            Assert.Equal(1, code);
            Assert.Equal(message, output.Trim());
        }
    }
}
