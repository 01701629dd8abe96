/*
 * Declares SpliceType, an internal enum of five members visible only within its assembly; Expr is
 * first, so it is the default value.
 */
namespace Nemerle.Xml {
  internal enum SpliceType
  {
    Expr,
    List,
    Foreach,
    When,
    Unless
  }
}
