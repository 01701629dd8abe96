// Stand-in: namespaces of the runtime and of the compiler host that the parts open with `using`
// but take nothing from. One empty type each keeps the namespace in existence.
namespace Nemerle.Text
{
  public static class Regexp
  {
  }
}

namespace Nemerle.Assertions
{
  public static class Assertions
  {
  }
}

namespace Nemerle.Compiler.Typedtree
{
  public abstract class TExpr
  {
  }
}
