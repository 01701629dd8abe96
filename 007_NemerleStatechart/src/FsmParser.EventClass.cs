/*
 * Matches an event_class declaration starting at pos: the literal keyword, whitespace, a qualified
 * name, an optional class list, a semicolon and trailing whitespace. Each sub-rule returns the
 * position just past its match, or -1 on failure, and that position becomes the next rule's start.
 * The outcome for the last start position is kept in the Memeoize fields, so a second call at the
 * same pos returns the stored end and node without parsing again.
 */
using Nemerle.Core;
using Nemerle.Peg;

namespace Nemerle.Statechart
{
  public partial class FsmParser
  {
    private int __GENERATED_PEG__RULE__event_class__(int pos, string text, ref StateNode result)
    {
      NToken keyword = default(NToken);
      NameIdentifier name = null;
      option<list<string>> classes = null;
      NToken terminator = default(NToken);

      // A stored failure (end -1) returns -1 and leaves result unchanged.
      if (__GENERATED_PEG__Memeoize_Pos__event_class__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__event_class__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__event_class__;
        return __GENERATED_PEG__Memeoize_End__event_class__;
      }

      const string literal = "event_class";
      int match = -1;
      int temp = pos;
      int index = 0;
      // Compares character by character. For text "event_class X;" at pos 0, index reaches 11, so
      // match is 11.
      while (index < literal.Length && temp < text.Length && text[temp] == literal[index])
      {
        temp++;
        index++;
      }
      if (index == literal.Length)
        match = temp;

      if (match >= 0)
        keyword = new NToken(pos, match);

      int end = -1;
      if (match >= 0)
      {
        int afterSpace = __GENERATED_PEG__RULE__s__(match, text);
        if (afterSpace >= 0)
        {
          int afterName = __GENERATED_PEG__RULE__fully_qualified__(afterSpace, text, ref name);
          if (afterName >= 0)
          {
            list<string> classList = null;
            int afterList = __GENERATED_PEG__RULE__evt_class_list__(afterName, text, ref classList);
            int optEnd;
            // A failed class list is not an error: classes becomes None and parsing resumes at
            // afterName.
            if (afterList >= 0)
            {
              classes = new option<list<string>>.Some(classList);
              optEnd = afterList;
            }
            else
            {
              classes = option<list<string>>.None._N_constant_object;
              optEnd = afterName;
            }

            int semicolon = -1;
            if (optEnd < text.Length && text[optEnd] == ';')
              semicolon = optEnd + 1;
            if (semicolon >= 0)
              terminator = new NToken(optEnd, semicolon);

            // Without a semicolon the whole rule fails with -1.
            end = semicolon < 0 ? -1 : __GENERATED_PEG__RULE__s__(semicolon, text);
          }
        }
      }

      __GENERATED_PEG__Memeoize_Pos__event_class__ = pos;
      __GENERATED_PEG__Memeoize_End__event_class__ = end;
      if (end >= 0)
      {
        result = event_class(keyword, name, classes, terminator);
        __GENERATED_PEG__Memeoize_Res__event_class__ = result;
      }
      else if (__GENERATED_PEG__MaxRollback___event_class__ < pos)
      {
        __GENERATED_PEG__MaxRollback___event_class__ = pos;
      }
      return end;
    }
  }
}
