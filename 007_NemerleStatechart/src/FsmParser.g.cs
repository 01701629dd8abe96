#pragma warning disable 162

namespace Nemerle.Statechart
{
  using Nemerle.Collections;

  using SCG = System.Collections.Generic;

  public partial class FsmParser
  {
    #region Pseudo_State

    StateNode __GENERATED_PEG__Memeoize_Res__pseudo_state__;
    int __GENERATED_PEG__Memeoize_Pos__pseudo_state__;
    int __GENERATED_PEG__Memeoize_End__pseudo_state__;
    int __GENERATED_PEG__MaxRollback___pseudo_state__;

    int __GENERATED_PEG__RULE__pseudo_state__(int pos, string text,  ref StateNode result)
    {
      StateNode v = null;
      
      if (__GENERATED_PEG__Memeoize_Pos__pseudo_state__ == pos)
      {
        if (__GENERATED_PEG__Memeoize_End__pseudo_state__ >= 0)
          result = __GENERATED_PEG__Memeoize_Res__pseudo_state__;
        return __GENERATED_PEG__Memeoize_End__pseudo_state__;
      }
      
      int res = -1;

      {
        res = __GENERATED_PEG__RULE__initial__(pos, text, ref v);
        if (res < 0)
          {
          res = __GENERATED_PEG__RULE__history__(pos, text, ref v);
          if (res < 0)
            {
            res = __GENERATED_PEG__RULE__entry_point__(pos, text, ref v);
            if (res < 0)
              {
              res = __GENERATED_PEG__RULE__exit_point__(pos, text, ref v);
              if (res < 0)
                {
                res = __GENERATED_PEG__RULE__terminate_node__(pos, text, ref v);
                if (res < 0)
                  {
                  res = __GENERATED_PEG__RULE__join__(pos, text, ref v);
                  if (res < 0)
                    {
                    res = __GENERATED_PEG__RULE__junction__(pos, text, ref v);
                    if (res < 0)
                      {
                      res = __GENERATED_PEG__RULE__choice__(pos, text, ref v);
                      if (res < 0)
                        {
                        res = __GENERATED_PEG__RULE__merge__(pos, text, ref v);
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      
      {
        __GENERATED_PEG__Memeoize_Pos__pseudo_state__ = pos;
        __GENERATED_PEG__Memeoize_End__pseudo_state__ = res;
        if (res >= 0)
        {
          result = v; 
          __GENERATED_PEG__Memeoize_Res__pseudo_state__ = result;
        }
        else if (__GENERATED_PEG__MaxRollback___pseudo_state__ < pos)
          __GENERATED_PEG__MaxRollback___pseudo_state__ = pos;
      }
      
      return res;
    }

    #endregion
  }
}
#pragma warning restore 162
