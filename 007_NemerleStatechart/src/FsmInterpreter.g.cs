namespace Nemerle.Statechart
{
  using System;

  public partial class FsmParser
  {
    private int __GENERATED_PEG__RULE__parent__(int pos, string text, ref NameIdentifier result)
    {
      int c;
      if (__GENERATED_PEG__Memeoize_Pos__parent__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__parent__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__parent__;

        c = __GENERATED_PEG__Memeoize_End__parent__;
      }
      else
      {
        Nemerle.Peg.NToken Tmp_tuple9 = default(Nemerle.Peg.NToken);
        NameIdentifier idx = null;

        int tmp_tuple10 = -1;
        int pos_11 = pos;
        if (pos_11 < text.Length)
        {
          char ch = text[pos_11];
          if (ch == ':')
            tmp_tuple10 = pos_11 + 1;
        }

        int s = tmp_tuple10;
        if (s >= 0)
          Tmp_tuple9 = new Nemerle.Peg.NToken(pos, s);

        if (s >= 0)
        {
          int pos_14 = __GENERATED_PEG__RULE__s__(s, text);
          if (pos_14 >= 0)
          {
            int tmp_tuple13 = 0;
            int s2 = __GENERATED_PEG__RULE__region_reference__(pos_14, text, ref idx);
            if (s2 >= 0)
              tmp_tuple13 = s2;
            else
              tmp_tuple13 = __GENERATED_PEG__RULE__fully_qualified__(pos_14, text, ref idx);

            c = tmp_tuple13;
          }
          else
            c = -1;
        }
        else
          c = -1;

        __GENERATED_PEG__Memeoize_Pos__parent__ = pos;
        __GENERATED_PEG__Memeoize_End__parent__ = c;

        if (c >= 0)
        {
          result = parent(Tmp_tuple9, idx);
          __GENERATED_PEG__Memeoize_Res__parent__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___parent__ < pos)
          __GENERATED_PEG__MaxRollback___parent__ = pos;
      }

      return c;
    }

    private int __GENERATED_PEG__RULE__fully_qualified__(int pos, string text, ref NameIdentifier result)
    {
      int c;
      if (__GENERATED_PEG__Memeoize_Pos__fully_qualified__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__fully_qualified__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__fully_qualified__;

        c = __GENERATED_PEG__Memeoize_End__fully_qualified__;
      }
      else
      {
        Nemerle.Peg.NToken Tmp_tuple4 = default(Nemerle.Peg.NToken);
        System.Collections.Generic.List<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Peg.NToken>> target_id = null;

        int first = __GENERATED_PEG__RULE__target_id__(pos, text);
        if (first >= 0)
          Tmp_tuple4 = new Nemerle.Peg.NToken(pos, first);

        if (first >= 0)
        {
          target_id = new System.Collections.Generic.List<Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Peg.NToken>>();
          Nemerle.Peg.NToken tmp_tuple5 = default(Nemerle.Peg.NToken);
          Nemerle.Peg.NToken tmp_tuple6_pos = default(Nemerle.Peg.NToken);
          int pos_10 = first;

          while (true)
          {
            int tmp_tuple8 = -1;
            int pos_11 = pos_10;
            if (pos_11 < text.Length)
            {
              char ch = text[pos_11];
              if (ch == '.')
                tmp_tuple8 = pos_11 + 1;
            }

            int s = tmp_tuple8;
            if (s >= 0)
              tmp_tuple5 = new Nemerle.Peg.NToken(pos_10, s);

            int next;
            if (s >= 0)
            {
              int pos_12 = __GENERATED_PEG__RULE__s__(s, text);
              if (pos_12 >= 0)
              {
                int s2 = __GENERATED_PEG__RULE__target_id__(pos_12, text);
                if (s2 >= 0)
                  tmp_tuple6_pos = new Nemerle.Peg.NToken(pos_12, s2);

                next = s2;
              }
              else
                next = -1;
            }
            else
              next = -1;

            if (next < 0)
              break;

            target_id.Add(new Nemerle.Builtins.Tuple<Nemerle.Peg.NToken, Nemerle.Peg.NToken>(tmp_tuple5, tmp_tuple6_pos));
            pos_10 = next;
          }

          c = pos_10 < 0 ? -1 : __GENERATED_PEG__RULE__s__(pos_10, text);
        }
        else
          c = -1;

        __GENERATED_PEG__Memeoize_Pos__fully_qualified__ = pos;
        __GENERATED_PEG__Memeoize_End__fully_qualified__ = c;

        if (c >= 0)
        {
          result = fully_qualified(Tmp_tuple4, target_id);
          __GENERATED_PEG__Memeoize_Res__fully_qualified__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___fully_qualified__ < pos)
          __GENERATED_PEG__MaxRollback___fully_qualified__ = pos;
      }

      return c;
    }
  }
}
