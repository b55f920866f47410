// Stand-in for the PerlRuntime library: hands each run to the `perl` command on the PATH.
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace PerlRuntime {
  public class SV {}

  public class Interpreter {
    private string code = "", pushed = "";
    private readonly ConditionalWeakTable<object, string> objects = new();

    public Interpreter(ref Interpreter self, string[] args, bool debug) {
      self = this;
      Run(args);
    }

    public void eval(string perl) { code += perl + ";\n"; }
    public void pushmark() { pushed = ""; }

    public SV newobj(string package, WeakReference weak, bool debug) {
      objects.Add(weak.Target, "bless({}, '" + package + "')");
      return new SV();
    }

    public void pushobj(object obj) {
      objects.TryGetValue(obj, out string perl);
      pushed += perl + ", ";
    }

    public void callvoid(bool debug, string sub, ref Exception ex) {
      try { Run("-e", code + "&" + sub + "(" + pushed + ");"); }
      catch (Exception e) { ex = e; }
    }

    private static void Run(params string[] args) {
      using Process perl = Process.Start(new ProcessStartInfo("perl", args) { RedirectStandardError = true });
      string err = perl.StandardError.ReadToEnd();
      perl.WaitForExit();
      if (perl.ExitCode != 0) throw new Exception(err.TrimEnd());
      Console.Error.Write(err);
    }
  }
}
