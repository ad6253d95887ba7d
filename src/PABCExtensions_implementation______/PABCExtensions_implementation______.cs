using PABCSystem;

namespace PABCExtensions_implementation______
{
  public class PABCExtensions_implementation______
  {
    /// <summary>
    /// The extensions unit's start; this program uses nothing of the unit that needs setting up.
    /// </summary>
    public static void InitExtensions()
    {
    }
  }
}
