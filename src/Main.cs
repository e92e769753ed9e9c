using System;
using System.Text;

namespace Grimoire {
  public partial class Program {
    public static int Main(string[] args) {
      var pc = new ParseContext(Console.In.ReadToEnd());
      var sb = new StringBuilder();
      // A context that never started is not at EOF, so start it before the first check.
      pc.EnsureStarted();
      try {
        while (!pc.ReachedEOF) {
          var token = LexValue(pc, sb);
          Console.Out.WriteLine(token.Key + " " + token.Value);
        }
      } catch (Exception ex) {
        Console.Error.WriteLine(ex.Message);
        return 1;
      }
      return 0;
    }
  }
}
