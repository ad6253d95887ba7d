/*
 * Drives the program's stack, queue, console-reading and start-up code through xUnit tests,
 * feeding scripted console input and comparing what gets written. Run redirects console input and
 * output and then starts the system unit, so each test gets a fresh ConsoleIOSystem with no line
 * left over from an earlier test. Tests that use the stack or queue clear its static top first,
 * because that state outlives a test.
 */
using System;
using System.IO;
using Xunit;

// The tests share the console and the units' static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StackQTests
{
  /// <summary>
  /// Starts the system unit on the given input and returns what the action writes.
  /// </summary>
  static string Run(string input, Action action)
  {
    var output = new StringWriter();
    Console.SetIn(new StringReader(input));
    Console.SetOut(output);
    // Called after SetIn and SetOut so the new ConsoleIOSystem starts with no current line and its
    // writes land in the StringWriter.
    PABCSystem_implementation______.PABCSystem_implementation______.InitSystem();
    action();
    // Dropping '\r' lets the expected strings use '\n' alone, whatever newline the platform
    // writes.
    return output.ToString().Replace("\r", "");
  }

  [Fact]
  public unsafe void StackShowsTopFirstAndPopTakesTheTop()
  {
    StackQ.StackQ.TopSt = null;
    var text = Run("a\nbc\n", () =>
    {
      StackQ.StackQ.AddSt();
      StackQ.StackQ.AddSt();
      StackQ.StackQ.ShowSt();
      StackQ.StackQ.DelSt();
      StackQ.StackQ.ShowSt();
    });
    // The input line "bc" shows up as b, so only the first character of each entered line is
    // expected to be kept.
    Assert.Equal("Введите элемент: Введите элемент: Стек: b a \nУдален элемент: b\nСтек: a \n", text);
  }

  [Fact]
  public unsafe void EmptyStackPopAndShowSayEmpty()
  {
    StackQ.StackQ.TopSt = null;
    Assert.Equal("Стек пуст\nСтек пуст\n", Run("", () => { StackQ.StackQ.DelSt(); StackQ.StackQ.ShowSt(); }));
  }

  [Fact]
  public unsafe void QueueShowsInOrderAddedAndFreeTakesTheHead()
  {
    StackQ.StackQ.TopQ = null;
    var text = Run("x\ny\n", () =>
    {
      StackQ.StackQ.AddQ();
      StackQ.StackQ.AddQ();
      StackQ.StackQ.ShowQ();
      StackQ.StackQ.DelQ();
      StackQ.StackQ.ShowQ();
    });
    Assert.Equal("Введите элемент: Введите элемент: Очередь: x y \nОсвобожден элемент: x\nОчередь: y \n", text);
  }

  [Fact]
  public unsafe void EmptyQueueFreeAndShowSayEmpty()
  {
    StackQ.StackQ.TopQ = null;
    Assert.Equal("Очередь пуста\nОчередь пуста\n", Run("", () => { StackQ.StackQ.DelQ(); StackQ.StackQ.ShowQ(); }));
  }

  [Fact]
  public void ReadlnOfACharTakesTheFirstCharacterAndDropsTheLine()
  {
    char first = ' ', second = ' ';
    Run("xyz\nq\n", () =>
    {
      // Trace: the first read loads "xyz" and takes 'x', then readln drops "yz", so the second
      // read starts on the line "q".
      PABCSystem.PABCSystem.Readln(ref first);
      PABCSystem.PABCSystem.Readln(ref second);
    });
    Assert.Equal('x', first);
    Assert.Equal('q', second);
  }

  [Fact]
  public void ReadKeyReturnsTheStoredKeyFirstAndClearsIt()
  {
    CRT_implementation______.CRT_implementation______.nextkey = 'K';
    Assert.Equal('K', CRT.CrtConsole.ReadKey());
    Assert.Equal('\0', CRT_implementation______.CRT_implementation______.nextkey);
  }

  [Fact]
  public void RunModeDropsOnlyItsMarker()
  {
    PABCSystem.PABCSystem.IsConsoleApplication = false;
    PABCSystem.PABCSystem._CommandLineArgs = new[] { "[RUNMODE]", "a", "b" };
    __RunMode_implementation______.__RunMode_implementation______.InitRunMode();
    Assert.Equal(new[] { "a", "b" }, PABCSystem.PABCSystem.CommandLineArgs());
    // A marker that is not the first argument is expected to stay in place.
    PABCSystem.PABCSystem._CommandLineArgs = new[] { "a", "[RUNMODE]" };
    __RunMode_implementation______.__RunMode_implementation______.InitRunMode();
    Assert.Equal(new[] { "a", "[RUNMODE]" }, PABCSystem.PABCSystem.CommandLineArgs());
  }

  [Fact]
  public void UnhandledExceptionThatDoesNotEndTheProcessIsPrinted()
  {
    var error = new StringWriter();
    Console.SetError(error);
    PABCSystem.PABCSystem.IsConsoleApplication = true;
    // The false flag means the runtime is not terminating.
    __RunMode_implementation______.__RunMode_implementation______.DbgExceptionHandler(null,
      new UnhandledExceptionEventArgs(new Exception("boom"), false));
    Assert.StartsWith("Unhandled Exception: System.Exception: boom", error.ToString());
  }
}
