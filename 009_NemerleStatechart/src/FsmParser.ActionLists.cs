/*
 * Parses an action list starting at a text position by ordered choice: action_list tries the empty
 * form first, then not_empty_list, which tries the simple form and then the block form. Each rule
 * caches its last start position, end position and result in its own fields, so a repeated call at
 * the same position returns the cached outcome without parsing again. A negative return means
 * failure.
 */
using Nemerle;
using Nemerle.Collections;
using Nemerle.Peg;


namespace Nemerle.Statechart
{
    public partial class FsmParser
    {
        private int __GENERATED_PEG__RULE__action_list__(int pos, string text, ref Actions result)
        {
          Actions retval = null;

          /* memoization */
          if (__GENERATED_PEG__Memeoize_Pos__action_list__ == pos)
          {
            // A cached negative end marks an earlier failure at this position, so result is left
            // untouched and the negative value is passed back.
            if (__GENERATED_PEG__Memeoize_End__action_list__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__action_list__;
            return __GENERATED_PEG__Memeoize_End__action_list__;
          }
          else
          {
            // The empty form wins whenever it matches; not_empty_list is tried only when it
            // returns a negative value.
            int __res = __GENERATED_PEG__RULE__empty_action_list__(pos, text, ref retval);
            if (__res < 0)
            {
              __res = __GENERATED_PEG__RULE__not_empty_list__(pos, text, ref retval);
            }
            // Both success and failure are cached, but only for one position per rule, so a call
            // at another pos overwrites the cache.
            __GENERATED_PEG__Memeoize_Pos__action_list__ = pos;
            __GENERATED_PEG__Memeoize_End__action_list__ = __res;

            if (__res >= 0) /* success. memoize the result */
            {
              result = retval;
              __GENERATED_PEG__Memeoize_Res__action_list__ = result;
            }
            else /* failure */
            {
              // Keeps the largest start position at which this rule has failed.
              if (__GENERATED_PEG__MaxRollback___action_list__ < pos)
                __GENERATED_PEG__MaxRollback___action_list__ = pos;
            }
            return __res;
          }
        }

        private int __GENERATED_PEG__RULE__not_empty_list__(int pos, string text, ref Actions result)
        {
          Actions retval = null;

          /* memoization */
          if (__GENERATED_PEG__Memeoize_Pos__not_empty_list__ == pos)
          {
            if (__GENERATED_PEG__Memeoize_End__not_empty_list__ >= 0)
                result = __GENERATED_PEG__Memeoize_Res__not_empty_list__;
            return __GENERATED_PEG__Memeoize_End__not_empty_list__;
          }
          else
          {
            // The simple form is preferred; the block form is tried only when it fails.
            int __res = __GENERATED_PEG__RULE__simple_action_list__(pos, text, ref retval);
            if (__res < 0)
            {
              __res = __GENERATED_PEG__RULE__block_action_list__(pos, text, ref retval);
            }
            __GENERATED_PEG__Memeoize_Pos__not_empty_list__ = pos;
            __GENERATED_PEG__Memeoize_End__not_empty_list__ = __res;

            if (__res >= 0) /* success. memoize the result */
            {
              result = retval;
              __GENERATED_PEG__Memeoize_Res__not_empty_list__ = result;
            }
            else /* failure */
            {
              if (__GENERATED_PEG__MaxRollback___not_empty_list__ < pos)
                __GENERATED_PEG__MaxRollback___not_empty_list__ = pos;
            }
            return __res;
          }
        }
    }
}
