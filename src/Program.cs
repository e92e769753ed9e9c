/*
 * Splits text into tokens one at a time: LexValue reads a token starting at the context's current
 * character and returns its kind and text. It leaves Current on the first character after the
 * token, so repeated calls walk the input. The kinds are keyword, foo, id, int and ws, and any
 * other starting character makes the context throw.
 */
using System;
using System.Collections.Generic;

namespace Grimoire {
  public partial class Program {
    /// <summary>
    /// Identifiers found in this set come back as keyword tokens, and it is checked before the foo
    /// test, so "for" stays a keyword.
    /// </summary>
    static readonly HashSet<string> _LexKeywords = new HashSet<string>(new string[] {
      "abstract", "add", "as", "ascending", "async", "await",
      "base", "bool", "break", "byte",
      "case", "catch", "char", "checked", "class", "const", "continue",
      "decimal", "default", "delegate", "descending", "do", "double", "dynamic",
      "else", "enum", "equals", "explicit", "extern",
      "false", "finally", "fixed", "float", "for", "foreach",
      "get", "global", "goto",
      "if", "implicit", "int", "interface", "internal", "is",
      "lock", "long",
      "namespace", "new", "null",
      "object", "operator", "out", "override",
      "params", "partial", "private", "protected", "public",
      "readonly", "ref", "remove", "return",
      "sbyte", "sealed", "set", "short", "sizeof", "stackalloc", "static", "string", "struct", "switch",
      "this", "throw", "true", "try", "typeof",
      "uint", "ulong", "unchecked", "unsafe", "ushort", "using",
      "var", "virtual", "void", "volatile",
      "while",
      "yield"
    });
    static bool _IsLexIdStart(int ch) {
      return ch >= 65 && ch <= 90 || ch == 95 || ch >= 97 && ch <= 122;
    }
    static bool _IsLexIdChar(int ch) {
      return ch >= 48 && ch <= 57 || _IsLexIdStart(ch);
    }
    /// <summary>
    /// True only for one or more whole repeats of "foo": "foofoo" passes the checks at indexes 0
    /// and 3, while "fo" fails the length test.
    /// </summary>
    static bool _IsLexFooRun(string s) {
      if (s.Length == 0 || s.Length % 3 != 0)
        return false;
      for (var i = 0; i < s.Length; i += 3)
        if (s[i] != 'f' || s[i + 1] != 'o' || s[i + 2] != 'o')
          return false;
      return true;
    }
    private static KeyValuePair<string, string> LexValue(ParseContext pc, System.Text.StringBuilder sb) {
      pc.EnsureStarted();
      // A builder passed in by the caller is cleared and reused, so one buffer can serve many
      // calls.
      if (sb == null)
        sb = new System.Text.StringBuilder();
      else
        sb.Clear();
      if (_IsLexIdStart(pc.Current)) {
        sb.Append((char)pc.Current);
        pc.Advance();
        while (_IsLexIdChar(pc.Current)) {
          sb.Append((char)pc.Current);
          pc.Advance();
        }
        var s = sb.ToString();
        if (_LexKeywords.Contains(s))
          return new KeyValuePair<string, string>("keyword", s);
        if (_IsLexFooRun(s))
          return new KeyValuePair<string, string>("foo", s);
        return new KeyValuePair<string, string>("id", s);
      }
      // An '@' prefix forces an id token that keeps the '@' in its text, and the keyword set is
      // not checked, so "@class" is an id.
      if (pc.Current == 64) {
        sb.Append((char)pc.Current);
        pc.Advance();
        if (!_IsLexIdStart(pc.Current)) {
          pc.Expecting(new int[] { 65, 66, 67, 68, 69, 70, 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 83, 84, 85, 86, 87, 88, 89, 90, 95, 97, 98, 99, 100, 101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111, 112, 113, 114, 115, 116, 117, 118, 119, 120, 121, 122 });
          return default(KeyValuePair<string, string>);
        }
        while (_IsLexIdChar(pc.Current)) {
          sb.Append((char)pc.Current);
          pc.Advance();
        }
        return new KeyValuePair<string, string>("id", sb.ToString());
      }
      // A zero is a whole int token by itself, so "007" yields "0", then "0", then "7" over three
      // calls.
      if (pc.Current == 48) {
        sb.Append((char)pc.Current);
        pc.Advance();
        return new KeyValuePair<string, string>("int", sb.ToString());
      }
      // A minus sign must be followed by 1-9, so "-0" and a lone "-" throw; after that first digit
      // any digits may follow, as in "-120".
      if (pc.Current == 45 || pc.Current >= 49 && pc.Current <= 57) {
        if (pc.Current == 45) {
          sb.Append((char)pc.Current);
          pc.Advance();
          if (pc.Current < 49 || pc.Current > 57) {
            pc.Expecting(new int[] { 49, 50, 51, 52, 53, 54, 55, 56, 57 });
            return default(KeyValuePair<string, string>);
          }
        }
        while (pc.Current >= 48 && pc.Current <= 57) {
          sb.Append((char)pc.Current);
          pc.Advance();
        }
        return new KeyValuePair<string, string>("int", sb.ToString());
      }
      // Runs of tab, line feed, carriage return and space merge into one ws token.
      if (pc.Current == 9 || pc.Current == 10 || pc.Current == 13 || pc.Current == 32) {
        while (pc.Current == 9 || pc.Current == 10 || pc.Current == 13 || pc.Current == 32) {
          sb.Append((char)pc.Current);
          pc.Advance();
        }
        return new KeyValuePair<string, string>("ws", sb.ToString());
      }
      // No token can start here, so Expecting lists the accepted starting characters and throws,
      // and the return below is never reached.
      pc.Expecting(new int[] { 102, 97, 98, 99, 100, 101, 103, 105, 108, 110, 111, 112, 114, 115, 116, 117, 118, 119, 121, 64, 65, 66, 67, 68, 69, 70, 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 83, 84, 85, 86, 87, 88, 89, 90, 95, 104, 106, 107, 109, 113, 120, 122, 48, 45, 49, 50, 51, 52, 53, 54, 55, 56, 57, 9, 10, 13, 32 });
      return default(KeyValuePair<string, string>);
    }
  }
}
