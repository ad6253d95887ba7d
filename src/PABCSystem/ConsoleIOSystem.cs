using PABCSystem;

namespace PABCSystem
{
  /// <summary>
  /// Reads the console line by line: a char read takes the next character of the current line
  /// ('\n' at its end), readln drops the rest of it, numbers are read as lexems.
  /// </summary>
  public class ConsoleIOSystem : IOSystem
  {
    /// <summary>
    /// The current line, or null when the next read starts a new one.
    /// </summary>
    private string line;
    
    private int pos;
    
    public int Peek()
    {
      if (line == null)
      {
        line = System.Console.ReadLine();
        pos = 0;
      }
      if (line == null) return -1;
      return pos < line.Length ? line[pos] : '\n';
    }
    
    public char read_symbol()
    {
      int c = Peek();
      if (c == -1) return PABCSystem.Chr(0);
      if (pos < line.Length) pos++;
      return (char)c;
    }
    
    public void Read(ref int x) { x = int.Parse(ReadLexem()); }
    public void Read(ref double x) { x = double.Parse(ReadLexem(), System.Globalization.CultureInfo.InvariantCulture); }
    public void Read(ref char x) { x = read_symbol(); }
    public void Read(ref byte x) { x = byte.Parse(ReadLexem()); }
    public void Read(ref sbyte x) { x = sbyte.Parse(ReadLexem()); }
    public void Read(ref short x) { x = short.Parse(ReadLexem()); }
    public void Read(ref ushort x) { x = ushort.Parse(ReadLexem()); }
    public void Read(ref uint x) { x = uint.Parse(ReadLexem()); }
    public void Read(ref long x) { x = long.Parse(ReadLexem()); }
    public void Read(ref ulong x) { x = ulong.Parse(ReadLexem()); }
    public void Read(ref float x) { x = float.Parse(ReadLexem(), System.Globalization.CultureInfo.InvariantCulture); }
    public void Read(ref bool x) { x = bool.Parse(ReadLexem()); }
    public void Read(ref System.Numerics.BigInteger x) { x = System.Numerics.BigInteger.Parse(ReadLexem()); }
    
    /// <summary>
    /// Takes the rest of the current line and leaves its end for readln.
    /// </summary>
    public void Read(ref string x)
    {
      x = Peek() == -1 ? "" : line.Substring(pos);
      pos = x.Length + pos;
    }
    
    public void readln()
    {
      Peek();
      line = null;
    }
    
    public string ReadLine()
    {
      string s = null;
      if (Peek() != -1) Read(ref s);
      line = null;
      return s;
    }
    
    /// <summary>
    /// Skips blanks and line ends, then takes the characters up to the next blank.
    /// </summary>
    public string ReadLexem()
    {
      int c;
      while ((c = Peek()) != -1 && char.IsWhiteSpace((char)c))
        if (c == '\n') line = null; else pos++;
      var s = "";
      while ((c = Peek()) != -1 && !char.IsWhiteSpace((char)c))
        s += read_symbol();
      return s;
    }
    
    public void write(object obj)
    {
      System.Console.Write(obj);
    }
    
    public unsafe void write(void* p)
    {
      System.Console.Write(new System.IntPtr(p));
    }
    
    public void writeln()
    {
      System.Console.WriteLine();
    }
  }
}
