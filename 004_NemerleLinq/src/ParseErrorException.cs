/*
 * An Exception subclass that can only be created without arguments, so it carries no custom
 * message.
 */
using System;

namespace Nemerle.Linq
{
  public class ParseErrorException : Exception
  {
    public ParseErrorException()
    {
    }
  }
}
