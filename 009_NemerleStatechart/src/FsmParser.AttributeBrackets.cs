/*
 * Each rule matches one square bracket at pos, then continues with the s rule, returning its
 * result or -1 on no match.
 */
namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    private int __GENERATED_PEG__RULE__attr_end__(int pos, string text)
    {
      // End of text also yields -1, skipping the s rule.
      int next = pos < text.Length && text[pos] == ']' ? pos + 1 : -1;
      return next < 0 ? -1 : __GENERATED_PEG__RULE__s__(next, text);
    }

    private int __GENERATED_PEG__RULE__attr_begin__(int pos, string text)
    {
      int next = pos < text.Length && text[pos] == '[' ? pos + 1 : -1;
      return next < 0 ? -1 : __GENERATED_PEG__RULE__s__(next, text);
    }
  }
}
