/*
 * Runs the built program through dotnet to check the exit codes and output of its perl runs, then
 * calls its entry point in process and checks that constructing main reaches the Perl sub
 * main::main.
 */
using System;
using System.Diagnostics;
using Xunit;

public class ProgramTests {
  static Process Start(params string[] args) {
    Process p = Process.Start(new ProcessStartInfo("dotnet", [typeof(__Main).Assembly.Location, ..args]) {
      RedirectStandardOutput = true, RedirectStandardError = true });
    p.WaitForExit();
    return p;
  }

  [Fact]
  public void ProgramRunsPerlOnItsArguments() {
    Process ok = Start("-e", "print \"hello @ARGV\\n\"", "a", "b");
    Assert.Equal(0, ok.ExitCode);
    Assert.Equal("hello a b\n", ok.StandardOutput.ReadToEnd());
    Process bad = Start("-Q");
    Assert.Equal(1, bad.ExitCode);
    Assert.StartsWith("System.Exception: Unrecognized switch: -Q", bad.StandardError.ReadToEnd());
  }

  [Fact]
  public void NewMainCallsPerlConstructor() {
    __Main.Main(["-e", "1"]);
    new main();
    __perl.Interp.eval("sub main::main { die join(' ', map ref, @_) }");
    // The sub dies listing the package of each argument, so a message starting with main means one
    // object blessed into main was passed.
    Exception e = Assert.Throws<Exception>(() => new main());
    Assert.StartsWith("main at -e line", e.Message);
  }
}
