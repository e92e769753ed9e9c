/*
 * Wraps the input with a one-character cursor: Advance loads the next character into Current, or
 * -1 past the end, and the error helpers throw with Current in the message.
 */
using System;


namespace Grimoire {
  class ParseContext {

    public string Text;

    public int CurrentPos;
    public int PeekIndex;
    public int Current;

    public ParseContext(string inp) {
      Text = inp;
    }
    private int Advance(ref int pos) {
      return pos < Text.Length ? Text[pos++] : -1;
    }
    public void Advance() {
      // CurrentPos becomes the index of the character now in Current, while PeekIndex points one
      // past it.
      CurrentPos = PeekIndex;
      Current = Advance(ref PeekIndex);
    }
    public void EnsureStarted() {
      // Both indexes start at 0, so the first call loads the first character.
      if (CurrentPos == PeekIndex)
        Advance();
    }
    public void Expecting(int[] items) {
      var sb = new System.Text.StringBuilder("Expecting 'EOF'");
      foreach (var c in items)
        sb.Append(", '" + (char)c + "'");
      sb.Append("; got '" + (char)Current + "'");
      throw new Exception(sb.ToString());
    }
    public void UnexpectedChar() {
      throw new Exception("Unexpected character '" + (char)Current + "'");
    }
    public bool ReachedEOF {
      get {
        return (Current == -1) && (PeekIndex >= Text.Length);
      }
    }
    public void AdvanceAndAssert(int ch, string message) {
      if (Current != ch)
        throw new Exception(message);
      Advance();
    }
  }
}
