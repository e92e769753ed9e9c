/*
 * Feeds text through Program.Main by swapping the process-wide console reader and writers, then
 * checks the exit code, the printed tokens and the error text together; valid input must leave
 * stderr empty, and failing input must stop with exit code 1 after printing any tokens lexed
 * before the bad character.
 */
using System;
using System.IO;
using Xunit;

namespace Grimoire {
  public class ProgramTests {
    static (int, string, string) Run(string input) {
      var output = new StringWriter();
      var error = new StringWriter();
      Console.SetIn(new StringReader(input));
      Console.SetOut(output);
      Console.SetError(error);
      var code = Program.Main(new string[0]);
      return (code, output.ToString(), error.ToString());
    }

    [Theory]
    [InlineData("class foofoo foof @class -105 01\n",
      "keyword class\nws  \nfoo foofoo\nws  \nid foof\nws  \nid @class\nws  \nint -105\nws  \nint 0\nint 1\nws \n\n")]
    [InlineData("", "")]
    public void LexesTextIntoTokens(string input, string expected) {
      // WriteLine ends each token line with Environment.NewLine, so expected text is converted
      // from "\n" to match.
      Assert.Equal((0, expected.Replace("\n", Environment.NewLine), ""), Run(input));
    }

    [Theory]
    [InlineData("-0", "", "Expecting 'EOF', '1', '2', '3', '4', '5', '6', '7', '8', '9'; got '0'")]
    [InlineData("@1", "", "Expecting 'EOF', 'A', ")]
    [InlineData("a+b", "id a\n", "Expecting 'EOF', 'f', ")]
    public void RejectsTextWhereNoTokenCanStart(string input, string expected, string message) {
      var (code, output, error) = Run(input);
      Assert.Equal(1, code);
      Assert.Equal(expected.Replace("\n", Environment.NewLine), output);
      // Only the start of each error is checked, since some expected-character lists are cut short
      // here.
      Assert.StartsWith(message, error);
    }
  }
}
