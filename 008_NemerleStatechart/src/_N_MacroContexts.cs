/// <summary>
/// The number passed in is 1-based, so 1 maps to slot 0 of serialized and contexts. Context 1 is
/// that of MemoizedProperty.cs, context 2 that of generated.cs. A new manager drops every cached
/// environment before one is built again for it.
/// </summary>
internal static class  _N_MacroContexts
  { static readonly string[]  serialized = {"Nemerle.Statechart&#Nemerle#Nemerle.Builtins#Nemerle.Collections#Nemerle.Compiler#Nemerle.Compiler.Parsetree#Nemerle.Core#Nemerle.Internal#Nemerle.Statechart#Nemerle.Utility&&", "Nemerle.Statechart&#Nemerle#Nemerle.Statechart&&"}   ; static readonly Nemerle.Compiler.GlobalEnv[]  contexts = new Nemerle.Compiler.GlobalEnv[2] ; static  Nemerle.Compiler.ManagerClass  last_manager  ;         internal static Nemerle.Compiler.GlobalEnv Get(int  no ,  Nemerle.Compiler.ManagerClass  from_manager) { if ((from_manager) != ( last_manager)) {Clear(); last_manager = from_manager;} if ( contexts[no - 1] == null) {contexts[no - 1] = new Nemerle.Compiler.GlobalEnv ( serialized[no - 1] , from_manager );} return  contexts[no - 1]  ; }

      static void Clear() { int jj = 0; while ( jj < contexts.Length ){contexts[jj] = null;jj = jj + 1;} last_manager = null; }

    /// <summary>
    /// Clearing on each manager init keeps an environment built for an earlier session from being
    /// reused.
    /// </summary>
    static _N_MacroContexts()
      { Nemerle.Compiler.ManagerClass.OnInit += Clear; }
  } /* End of class _N_MacroContexts. */
