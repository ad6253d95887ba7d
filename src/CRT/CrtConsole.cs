/*
 * Reads keys without echo; a key with no character, such as an arrow key, yields Chr(0) first and
 * parks its ConsoleKey code in the shared nextkey field, which the next ReadKey call returns and
 * clears.
 */
using PABCSystem;

namespace CRT
{
	[CrtModule]
	public class CrtConsole
	{
		public static void ResetCrt()
		{
		}
		
		public static void ClrScr()
		{
			System.Console.Clear();
		}
		
		public static char ReadKey()
		{
			if (CRT_implementation______.CRT_implementation______.nextkey != PABCSystem.PABCSystem.Chr(0))
			{
				var storedKey = CRT_implementation______.CRT_implementation______.nextkey;
				CRT_implementation______.CRT_implementation______.nextkey = PABCSystem.PABCSystem.Chr(0);
				return storedKey;
			}
			else
			{
				var keyInfo = System.Console.ReadKey(true);
				if (keyInfo.KeyChar == PABCSystem.PABCSystem.Chr(0))
				{
					CRT_implementation______.CRT_implementation______.nextkey = System.Convert.ToChar(keyInfo.Key);
				}
				return keyInfo.KeyChar;
			}
		}
	}
  
  public class CrtModuleAttribute : System.Attribute
  {
  }
}
