/*
 * Calls the example program's Main with command-line arguments while capturing console output,
 * then checks the exit code and printed text for one valid and one invalid argument set.
 */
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
                // Restoring the earlier writer in finally keeps later output out of this
                // StringWriter, even if Main throws.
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

        [Fact]
        public void ExamplePrintsTheMessageOfAWrongArgument()
        {
            // "00000" has five characters, but the message needs one fewer than the seven of
            // "1001010", so Main prints it and returns 1.
            var (code, output) = Run("50", "16", "1001010", "00000");

            Assert.Equal(1, code);
            Assert.Equal("seed.Length != generator.Length - 1", output.Trim());
        }
    }
}
