/*
 * Prepares a run started with "[RUNMODE]" as first command-line argument from a non-DLL assembly:
 * it subscribes DbgExceptionHandler to unhandled exceptions, titles a console window with the
 * executable's file name, and removes the marker from the stored arguments.
 */
using PABCSystem;

namespace __RunMode_implementation______
{
  [RunModeMarker]
  public class __RunMode_implementation______
  {
    public static void ResetRunModeState()
    {
    }
    
    public static void InitRunMode()
    {
      __InitModule();
    }
    
    public static void __InitModule()
    {
      if(PABCSystem.PABCSystem.CommandLineArgs().Length > 0 
&& PABCSystem.PABCSystem.CommandLineArgs()[0] == "[RUNMODE]" 
&& !PABCSystem.PABCSystem.ExecuteAssemlyIsDll())
      {
        System.AppDomain.CurrentDomain.UnhandledException+=new System.UnhandledExceptionEventHandler(DbgExceptionHandler);
        if (PABCSystem.PABCSystem.IsConsoleApplication) System.Console.Title = PABCSystem.PABCSystem.ExtractFileName(PABCSystem.PABCSystem.GetEXEFileName());
        string[] _args;
        // Shifts every argument one place left, so [RUNMODE], in.txt becomes in.txt alone.
        _args = new string[PABCSystem.PABCSystem._CommandLineArgs.Length-1];
        for (int i = 0; i < PABCSystem.PABCSystem._CommandLineArgs.Length-1; i++)
          {
            _args[i] = "";
          }
        for (int i = 1; i < PABCSystem.PABCSystem._CommandLineArgs.Length; i++)
          {
            _args[i-1] = PABCSystem.PABCSystem._CommandLineArgs[i];
          }
        PABCSystem.PABCSystem._CommandLineArgs = _args;
      }
    }
    
    public static void DbgExceptionHandler(object sender, System.UnhandledExceptionEventArgs args)
    {
      var exc = (System.Exception)args.ExceptionObject;
      // A registered callback runs first for terminating exceptions; console programs then print
      // to standard error and halt when terminating, while other programs rethrow.
      if (args.IsTerminating && PABCSystem.PABCSystem.ExecuteBeforeProcessTerminateIn__Mode != null)
        PABCSystem.PABCSystem.ExecuteBeforeProcessTerminateIn__Mode(exc);
      if (PABCSystem.PABCSystem.IsConsoleApplication)
      {
        System.Console.Error.Write("Unhandled Exception: " + exc.ToString());
        if ((args != null) && (args.IsTerminating)) PABCSystem.PABCSystem.Halt();
      }
      else throw exc;
    }
  }
  
  public class RunModeMarkerAttribute : System.Attribute
  {
  }
}
