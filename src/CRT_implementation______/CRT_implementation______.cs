using PABCSystem;

namespace CRT_implementation______
{
	[CrtState]
	public class CRT_implementation______
	{
		public static char nextkey = '\0';
		
		public static string BlankString;
		
		public static void ResetCrtState()
		{
		}
		
		public static void InitCrtState()
		{
			__InitModule();
		}
		
		public static void __InitModule()
		{
			// With the redirect unit present, the program prints a warning and halts.
			if (CRT_implementation______.RedirectIOUnitUsed() == false)
			{
				System.Console.CursorSize = 15;
				// This is one column narrower than the buffer, so a width of 80 gives 79 spaces.
				CRT_implementation______.BlankString = new string(' ',System.Console.BufferWidth - 1);
			}
			else
			{
				
				System.Console.WriteLine("Программу с подключенным модулем CRT нельзя запускать по F9.");
				System.Console.WriteLine("Запустите программу, используя Shift-F9");
				
				PABCSystem.PABCSystem.Halt();
			}
		}
		
		public static bool RedirectIOUnitUsed()
		{
			//   Попытка найти тип internal класса в сборке с именем заданного namespace модуля redirectio
			// The check goes by type name only, within the executing assembly.
			return System.Reflection.Assembly.GetExecutingAssembly().GetType("__RedirectIOMode.__RedirectIOMode") != null;
		}
		
		static CRT_implementation______()
		{
			// The string stays empty until InitCrtState runs.
			CRT_implementation______.BlankString = "";
		}
	}
  
  public class CrtStateAttribute : System.Attribute{}
}
