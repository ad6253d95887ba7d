/*
 * Runs a console menu over a character stack and a character queue, both singly linked lists of
 * unmanaged nodes whose heads live in the static fields TopSt and TopQ. Main initializes the
 * runtime once, then dispatches each key read through CrtConsole.ReadKey; key 4 enters WorkQueue,
 * which loops on its own menu until key 4 and then redraws the stack menu. Nodes come zero-filled
 * from AllocateBuffer and are released through dispose. The stack pushes and pops at its head; the
 * queue removes at its head and appends by walking to its tail.
 */
using PABCSystem;

namespace StackQ
{
	[StackQueue]
	public class StackQ
	{
		/// <summary>
		/// Top node of the stack, or null when it is empty; each node's Next leads to the element
		/// pushed before it.
		/// </summary>
		public unsafe static Steck* TopSt = (Steck *)0;
		
		public unsafe static Steck* temp;
		
		public static char PendingChar;
		
		public static char Ch;
		
		public static string Str;
		
		public static bool EndProg = false;
		
		public unsafe static Ochered* TopQ = (Ochered *)0;
		
		/// <summary>
		/// Guards EnsureInitialized so the startup sequence runs only once per process.
		/// </summary>
		public static bool Initialized = false;
		
		public static void ResetStackQueue()
		{
		}
		
		public static void PrintStackMenu()
		{
			PABCSystem.PABCSystem.Writeln("1 - Добавить элемент в стек");
			PABCSystem.PABCSystem.Writeln("2 - Удалить элемент из стека");
			PABCSystem.PABCSystem.Writeln("3 - Показать содержимое стека");
			PABCSystem.PABCSystem.Writeln("4 - Работа с очередью");
			PABCSystem.PABCSystem.Writeln("5 - Конец программы");
		}
		
		public static void PrintQueueMenu()
		{
			CRT.CrtConsole.ClrScr();
			PABCSystem.PABCSystem.Writeln("1 - Добавить элемент в очередь");
			PABCSystem.PABCSystem.Writeln("2 - Освободить элемент из очереди");
			PABCSystem.PABCSystem.Writeln("3 - Показать содержимое очереди");
			PABCSystem.PABCSystem.Writeln("4 - Возврат к стеку");
		}
		
		public static void EnsureInitialized()
		{
			if (!StackQ.Initialized)
			{
				StackQ.Initialized=true;
				PABCSystem.PABCSystem.IsConsoleApplication = true;
				PABCSystem.PABCSystem.__CONFIG__.Add("locale","ru");
				PABCSystem.PABCSystem.__CONFIG__.Add("full_locale","ru-RU");
				// Runtime, extensions, run mode and then CRT state are initialized in this order;
				// the CRT step halts the program when the type __RedirectIOMode.__RedirectIOMode
				// is found in the executing assembly.
				PABCSystem_implementation______.PABCSystem_implementation______.InitSystem();
				PABCExtensions_implementation______.PABCExtensions_implementation______.InitExtensions();
				__RunMode_implementation______.__RunMode_implementation______.InitRunMode();
				CRT_implementation______.CRT_implementation______.InitCrtState();
			}
		}
		
		public static void ClearString()
		{
			StackQ.Str = "";
		}
		
		/// <summary>
		/// Allocates size bytes of unmanaged memory and overwrites them with a zeroed array, so a
		/// new node starts with Elem '\0' and a null Next; AddQ depends on this because it never
		/// sets Next on the appended node.
		/// </summary>
		public unsafe static void AllocateBuffer(ref void* ptr, int size)
		{
			ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size).ToPointer();
			byte[] data = new byte[size];
			System.Runtime.InteropServices.Marshal.Copy(data,0,new System.IntPtr(ptr),size);
		}
		
		public unsafe static void dispose(ref void* ptr, int size)
		{
			System.Runtime.InteropServices.Marshal.FreeHGlobal(new System.IntPtr(ptr));
			ptr = null;
		}
		
		public static void Main()
		{
			StackQ.EnsureInitialized();
			CRT.CrtConsole.ClrScr();
			StackQ.PrintStackMenu();
			while (!StackQ.EndProg)
			{
				// Keys other than 1 to 5 match no case, so the loop simply reads again.
				StackQ.Ch = CRT.CrtConsole.ReadKey();
				switch (StackQ.Ch)
				{
					case '1': StackQ.AddSt(); break;
					case '2': StackQ.DelSt(); break;
					case '3': StackQ.ShowSt(); break;
					case '4': StackQ.WorkQueue(); break;
					case '5': StackQ.EndProg = true; break;
				}
			}
		}
		
		public unsafe static void AddSt()
		{
			var context = new StackQ.StackContext();
			// Pins the static head field so that writes through context.TopSt update StackQ.TopSt
			// itself.
			fixed (Steck** top = &StackQ.TopSt)
			{
				context.TopSt = top;
				PABCSystem.PABCSystem.Write("Введите элемент: ");
				PABCSystem.PABCSystem.Readln(ref StackQ.PendingChar);
				void* newEl = null;
				// The new node takes the old top as its Next and then becomes the top: pushing a
				// and then b gives b -> a.
				StackQ.AllocateBuffer(ref newEl, sizeof(Steck));
				((Steck*)newEl)->Elem = StackQ.PendingChar;
				((Steck*)newEl)->Next = *context.TopSt;
				*context.TopSt = (Steck*)newEl;
			}
		}
		
		public unsafe static void DelSt()
		{
			var context = new StackQ.StackContext();
			fixed (Steck** top = &StackQ.TopSt)
			{
				context.TopSt = top;
				if (*context.TopSt == (Steck*)0)
					PABCSystem.PABCSystem.Writeln("Стек пуст");
				else
				{
					// The old top is kept so it can be freed after the head has moved on to its
					// Next.
					void* oldEl = *context.TopSt;
					PABCSystem.PABCSystem.Writeln("Удален элемент: ", (*context.TopSt)->Elem);
					*context.TopSt = (*context.TopSt)->Next;
					StackQ.dispose(ref oldEl, sizeof(Steck));
				}
			}
		}
		
		public unsafe static void ShowSt()
		{
			if (StackQ.TopSt == (Steck*)0)
				PABCSystem.PABCSystem.Writeln("Стек пуст");
			else
			{
				StackQ.ClearString();
				StackQ.temp = StackQ.TopSt;
				while (StackQ.temp != (Steck*)0)
				{
					// Builds the listing from top to bottom, each element followed by a space:
					// after pushing a then b, Str is "b a ".
					StackQ.Str += StackQ.temp->Elem + " ";
					StackQ.temp = StackQ.temp->Next;
				}
				PABCSystem.PABCSystem.Writeln("Стек: " + StackQ.Str);
			}
		}
		
		public static void WorkQueue()
		{
			StackQ.PrintQueueMenu();
			do
			{
				StackQ.Ch = CRT.CrtConsole.ReadKey();
				switch (StackQ.Ch)
				{
					case '1': StackQ.AddQ(); break;
					case '2': StackQ.DelQ(); break;
					case '3': StackQ.ShowQ(); break;
				}
			}
			while (StackQ.Ch != '4');
			// PrintQueueMenu cleared the screen, so the stack menu is redrawn before control
			// returns to Main's loop.
			CRT.CrtConsole.ClrScr();
			StackQ.PrintStackMenu();
		}
		
		public unsafe static void AddQ()
		{
			var context = new StackQ.QueueContext();
			fixed (Ochered** top = &StackQ.TopQ)
			{
				context.TopQ = top;
				PABCSystem.PABCSystem.Write("Введите элемент: ");
				PABCSystem.PABCSystem.Readln(ref StackQ.PendingChar);
				void* newEl = null;
				StackQ.AllocateBuffer(ref newEl, sizeof(Ochered));
				context.NewElQ = (Ochered*)newEl;
				context.NewElQ->Elem = StackQ.PendingChar;
				// An empty queue takes the node as its head; otherwise the loop walks to the node
				// whose Next is null and links the new node after it.
				if (*context.TopQ == (Ochered*)0)
					*context.TopQ = context.NewElQ;
				else
				{
					Ochered* last = *context.TopQ;
					while (last->Next != (Ochered*)0)
						last = last->Next;
					last->Next = context.NewElQ;
				}
			}
		}
		
		public unsafe static void DelQ()
		{
			if (StackQ.TopQ == (Ochered*)0)
				PABCSystem.PABCSystem.Writeln("Очередь пуста");
			else
			{
				void* oldEl = StackQ.TopQ;
				// Removal is from the head, so after adding a then b the first DelQ frees a.
				PABCSystem.PABCSystem.Writeln("Освобожден элемент: ", StackQ.TopQ->Elem);
				StackQ.TopQ = StackQ.TopQ->Next;
				StackQ.dispose(ref oldEl, sizeof(Ochered));
			}
		}
		
		public unsafe static void ShowQ()
		{
			if (StackQ.TopQ == (Ochered*)0)
				PABCSystem.PABCSystem.Writeln("Очередь пуста");
			else
			{
				StackQ.ClearString();
				for (Ochered* el = StackQ.TopQ; el != (Ochered*)0; el = el->Next)
					StackQ.Str += el->Elem + " ";
				PABCSystem.PABCSystem.Writeln("Очередь: " + StackQ.Str);
			}
		}
		
		public class StackContext
		{
			public StackQ Owner;
			public unsafe Steck** TopSt;
			
			private void InitFields()
			{
			}
			
			public StackContext()
			{
				InitFields();
			}
			
			public class StackContextHolder
			{
				public StackQ.StackContext Context;
				
				private void InitFields()
				{
				}
				
				public StackContextHolder(StackQ.StackContext context)
				{
					Context = context;
					InitFields();
				}
			}
		}
		
		public class QueueContext
		{
			public StackQ Owner;
			public unsafe Ochered** TopQ;
			public unsafe Ochered* NewElQ;
			
			private void InitFields()
			{
			}
			
			public QueueContext()
			{
				InitFields();
			}
			
			public class QueueContextHolder
			{
				public StackQ.QueueContext Context;
				
				private void InitFields()
				{
				}
				
				public QueueContextHolder(StackQ.QueueContext context)
				{
					Context = context;
					InitFields();
				}
			}
		}
	}
  
  /// <summary>
  /// A node of the stack.
  /// </summary>
  public unsafe struct Steck
  {
    public char Elem;
    public Steck* Next;
  }
  
  /// <summary>
  /// A node of the queue.
  /// </summary>
  public unsafe struct Ochered
  {
    public char Elem;
    /// <summary>
    /// Points from an element toward the one added after it; null marks the queue's tail.
    /// </summary>
    public Ochered* Next;
  }
  
  public class StackQueueAttribute : System.Attribute
  {
  }
}
