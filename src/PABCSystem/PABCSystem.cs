using PABCSystem;

namespace PABCSystem
{
  public class PABCSystem
  {
    /// <summary>
    /// What Write, Writeln and Readln go through; the system unit's start sets it.
    /// </summary>
    public static IOSystem CurrentIOSystem;
    
    public static bool IsConsoleApplication;
    
    public static System.Collections.Generic.Dictionary<string, object> __CONFIG__ = new System.Collections.Generic.Dictionary<string, object>();
    
    /// <summary>
    /// The program's arguments, without the program's own file name.
    /// </summary>
    public static string[] _CommandLineArgs = new string[0];
    
    /// <summary>
    /// When set, it is called with the exception that is about to end the process.
    /// </summary>
    public static System.Action<System.Exception> ExecuteBeforeProcessTerminateIn__Mode;
    
    public static string[] CommandLineArgs()
    {
      return PABCSystem._CommandLineArgs;
    }
    
    public static char Chr(int code)
    {
      return (char)code;
    }
    
    public static void Halt()
    {
      System.Environment.Exit(0);
    }
    
    public static string GetEXEFileName()
    {
      return System.Reflection.Assembly.GetExecutingAssembly().Location;
    }
    
    public static bool ExecuteAssemlyIsDll()
    {
      return System.IO.Path.GetExtension(PABCSystem.GetEXEFileName()).ToLower() == ".dll";
    }
    
    public static string ExtractFileName(string fname)
    {
      return System.IO.Path.GetFileName(fname);
    }
    
    public static void Write(params object[] args)
    {
      foreach (var arg in args)
        PABCSystem.CurrentIOSystem.write(arg);
    }
    
    public static void Writeln(params object[] args)
    {
      PABCSystem.Write(args);
      PABCSystem.CurrentIOSystem.writeln();
    }
    
    public static void Readln(ref char x)
    {
      PABCSystem.CurrentIOSystem.Read(ref x);
      PABCSystem.CurrentIOSystem.readln();
    }
  }
}
