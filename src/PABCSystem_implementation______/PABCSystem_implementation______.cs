using PABCSystem;

namespace PABCSystem_implementation______
{
  public class PABCSystem_implementation______
  {
    /// <summary>
    /// The system unit's start: console input and output, and the program's arguments.
    /// </summary>
    public static void InitSystem()
    {
      PABCSystem.PABCSystem.CurrentIOSystem = new PABCSystem.ConsoleIOSystem();
      var args = System.Environment.GetCommandLineArgs();
      PABCSystem.PABCSystem._CommandLineArgs = new string[args.Length - 1];
      System.Array.Copy(args, 1, PABCSystem.PABCSystem._CommandLineArgs, 0, args.Length - 1);
    }
  }
}
