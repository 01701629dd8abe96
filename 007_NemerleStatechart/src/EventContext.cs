/*
 * Defines a class whose two read-only flags stay false on every instance.
 */
using Nemerle.Compiler.Typedtree;
using Nemerle.Assertions;
using Nemerle.Utility;

using System;

using SCG = System.Collections.Generic;

namespace Nemerle.Statechart
{
  public class EventContext
  {
    /// <summary>
    /// The only constructor leaves both flags untouched, so these initial values hold.
    /// </summary>
    public readonly Boolean NeedName = false;
    public readonly Boolean NeedContext = false;

    public EventContext()
    {
    }
  }
}
