namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    private int __GENERATED_PEG__RULE__s__(int pos, string text)
    {
      return __GENERATED_PEG__RULE__spaces__(pos, text);
    }

    private int __GENERATED_PEG__RULE__spaces__(int pos, string text)
    {
      return __GENERATED_PEG__RULE__spaces_def__(pos, text);
    }

    /// <summary>
    /// Zero or more repetition: always succeeds, returning pos unchanged when no space matches, so
    /// callers never see a failure from this rule.
    /// </summary>
    private int __GENERATED_PEG__RULE__spaces_def__(int pos, string text)
    {
      int current = pos;
      while (true)
      {
        int next = __GENERATED_PEG__RULE__space_def__(current, text);
        // A negative result means the single-space rule failed; the loop stops there.
        if (next < 0)
          break;
        current = next;
      }
      return current;
    }
  }
}
