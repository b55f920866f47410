using System;
using System.Collections.Generic;
using PerlRuntime;

/// <summary>
///  Perl main::main
/// </summary>
public class main {
  internal SV __SeLF;
  private WeakReference __WeAK;
  // define an empty main::main unless one already exists
  static main() { __perl.Interp.eval("*main::main = sub {} unless defined &main::main"); }

  /// <summary> 
  /// Class constructor 
  /// </summary> 
  public main() {
    // Set by callvoid when the Perl constructor fails; rethrown inside the lock so a failed
    // constructor never yields an instance.
    Exception __ex = null;
     lock(__perl.Interp) {
      // mark the Stack
      __perl.Interp.pushmark();
      // The weak reference keeps the Perl object from holding this instance alive;
      // trackResurrection true keeps it valid through finalization.
      __WeAK = new WeakReference(this, true);
      // create a new Perl object which is a reference
      __SeLF = __perl.Interp.newobj("main", __WeAK, false);
      // push self onto the Stack
      __perl.Interp.pushobj(this);
      // call the Perl function
      __perl.Interp.callvoid(false, "main::main", ref __ex);
      if (__ex != null) throw __ex;
    }
  }
}
/// <summary>
/// Interp stays null until Main constructs the Interpreter, which fills it by ref.
/// </summary>
class __perl {
  public static Interpreter Interp;
}


// PerlApp Interpreter Entry Point
public class __Main {
  public static void Main(String[] args) {
    /* create the interpreter and parse arguments */
    try { new Interpreter(ref __perl.Interp, args, false); }
    catch (Exception e) {
      Console.Error.WriteLine(e.GetType() + ": " + e.Message);
      // Nonzero exit code reports failed interpreter startup to the caller.
      Environment.Exit(1);
    }
  }
}
