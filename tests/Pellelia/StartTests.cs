/*
 * Starts pellelia.exe inside a Machine in each start mode: help, console, no argument, and a
 * second launch. Each test then checks the windows, console output or process exit that the mode
 * produces. Windows are found by title pattern through Gui, and each Machine is disposed when its
 * test's using block ends.
 */
using Xunit;

namespace Tests.Pellelia
{
    public class StartTests
    {
        const string Pellelia = "pellelia/pellelia.exe";
        const string Welcome = "^Already an AlririoCloud User$";

        [Fact]
        public void Help_ShowsTheParameterListUntilClosed()
        {
            using (var m = new Machine())
            {
                // The windows already matching the empty title are captured first, so Wait can
                // pick out only the box this start adds.
                string[] before = Gui.Find("^$");
                var p = m.Start(Pellelia, "help");
                string box = Gui.Wait("^$", except: before);
                Assert.True(Gui.Height(box) > 300, "a box of the parameter list's 25 lines");
                // The process must still be running while the box is open, because pressing Return
                // is what ends it, with exit code 0 within 10 seconds.
                Assert.False(p.HasExited);
                Gui.Key(box, "Return");
                Assert.True(p.WaitForExit(10000));
                Assert.Equal(0, p.ExitCode);
            }
        }

        [Fact]
        public void Console_WritesTheLogToTheConsole()
        {
            using (var m = new Machine())
            {
                m.Start(Pellelia, "console");
                // Polls up to 100 times at 300 ms, about 30 seconds, for the start line, then
                // checks the line's full format: a timestamp with fractional seconds, a number in
                // parentheses and the arrow.
                for (int i = 0; i < 100 && !m.Output.Contains("CheckAlririoCloudRunning:  Start"); i++) System.Threading.Thread.Sleep(300);
                Assert.Matches(@"\d\d:\d\d:\d\d\.\d+ => \(\d+\) CheckAlririoCloudRunning:  Start", m.Output);
            }
        }

        [Fact]
        public void NoArgument_ShowsTheTrayIconAndTheWelcomeWindow()
        {
            using (var tray = new Tray())
            using (var m = new Machine())
            {
                m.Start(Pellelia);
                Assert.True(tray.Docks());
                Gui.Wait(Welcome);
                Assert.True(Gui.Shows("^How to sign up an Alririo ID$"));
            }
        }

        [Fact]
        public void SecondStart_FindsTheRunningClient_ClosesItOnYes_AndTakesOver()
        {
            using (var m = new Machine())
            {
                var first = m.Start(Pellelia);
                Gui.Wait(Welcome);
                // Portal windows that are open before the second start are excluded, so the prompt
                // found is the one the second start raises.
                string[] before = Gui.Find("^Alririo Portal$");
                m.Start(Pellelia);
                string question = Gui.Wait("^Alririo Portal$", except: before);
                Gui.Key(question, "Return");   // Yes: the running one gets the exit command
                Assert.True(first.WaitForExit(30000), m.Output);
                Gui.Wait(Welcome);
            }
        }
    }
}
