/*
 * Tests the MacroHost program end to end by calling Program.Run with arguments and a StringWriter
 * for its output. With no arguments it lists the registered macros, one line each. With a macro
 * name and expression texts it prints the expansion. Exit code 0 means success; 1 means an unknown
 * macro or a reported error. Host trims trailing whitespace so results compare without the final
 * newline.
 */
using System.IO;
using System.Linq;
using MacroHost;
using Nemerle.Compiler;
using Xunit;

namespace Macros.Tests
{
  public class MacroHostTests
  {
    internal static (int, string) Host (params string[] args)
    {
      var output = new StringWriter ();
      int code = Program.Run (args, output);
      return (code, output.ToString ().TrimEnd ());
    }

    [Fact]
    public void RegistersKeywordAndAttributeMacrosOncePerName ()
    {
      var (code, listing) = Host ();
      Assert.Equal (0, code);
      string[] lines = listing.Split ('\n');
      Assert.Contains ("Nemerle.Core.if  phase: BeforeInheritance  target: Expression  keywords: [if, else]  syntax: \"if\" \"(\" expr \")\" expr \";\"? \"else\" expr  at macros\\core.n:183", lines);
      Assert.Contains ("Nemerle.Extensions.StructuralEquality:type:postscan  phase: BeforeInheritance  target: Class  keywords: []  syntax: -  at macros\\StructuralEquality.n:15", lines);
      // `*=` and assert2 must each be listed once, even though a name can be defined by more than
      // one class.
      Assert.Single (lines, l => l.StartsWith ("Nemerle.Core.*=  "));
      Assert.Single (lines, l => l.StartsWith ("Nemerle.Core.assert2  "));
    }

    [Fact]
    public void DuplicateNameResolvesToTheCopyWithRun ()
    {
      // Of the two classes named `*=`, Find returns the one for which HasRun is true.
      IMacro multiply = MacroRegistry.LoadBesideHost ().Find ("*=");
      Assert.True (MacroRegistry.HasRun (multiply));
      Assert.Equal ("_N_operator2138Macro", multiply.GetType ().Name);
    }

    [Fact]
    public void ExpandsAMacroUseReadFromText ()
    {
      Assert.Equal ((0, "{ { def _N_cache_1 = a; def _N_cache_2 = i }; _N_cache_1[_N_cache_2] = /(_N_cache_1[_N_cache_2], 2) }"),
                    Host ("/=", "a[i]", "2"));
    }

    [Fact]
    public void UnknownMacroAndReportedErrorExitNonZero ()
    {
      Assert.Equal ((1, "unknown macro `nope'"), Host ("nope"));
      Assert.Equal (1, Host ("*=", "x").Item1);
      // Text that does not parse, such as "a[", also exits with 1.
      Assert.Equal (1, Host ("*=", "a[", "2").Item1);
    }
  }
}
