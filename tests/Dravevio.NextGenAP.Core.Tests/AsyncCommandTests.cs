/*
 * Tests the async commands only on paths where the action never starts on a worker. A canceled
 * Preview stops Execute before the action runs, and CanExecute answers through the can-action.
 * ReportProgress forwards to ReportProgressAction, and ExecuteSync runs the action and returns its
 * result.
 */
using System.Collections.Generic;
using Dravevio.NextGenAP.Core.Factories;
using Xunit;

namespace Dravevio.NextGenAP.Core.Tests
{
    // Execute's completion calls WPF's CommandManager, which Mono lacks: these tests stay on the paths that never start the worker.
    public class AsyncCommandTests
    {
        [Fact]
        public void CanceledPreviewKeepsTheActionFromRunning()
        {
            var runs = 0;
            // ++runs returns the new count, so ExecuteSync returning 1 at the end shows the
            // canceled Execute never ran the action.
            var command = new AsyncCommandWithResult<int>(() => ++runs);
            command.Preview = token => token.Cancel("drive is busy");

            command.Execute(null);

            Assert.Equal(0, runs);
            // Canceled in Preview, so the command never counts as running.
            Assert.False(command.IsRunning);
            Assert.Equal(1, command.ExecuteSync());
        }

        [Fact]
        public void CanExecuteAsksTheCanActionWhenThereIsOne()
        {
            var allowed = false;

            Assert.True(new AsyncCommandWithResult<int>(() => 1).CanExecute(null));
            // The can-action returns false here, and CanExecute follows it while BlockInteraction
            // is set.
            Assert.False(new AsyncCommandWithResult<int>(() => 1, () => allowed) { BlockInteraction = true }.CanExecute(null));
        }

        [Fact]
        public void ReportProgressReachesTheReportAction()
        {
            var reports = new List<string>();
            var command = new AsyncCommandWithResult<int>(() => 1) { ReportProgressAction = (progress, message) => reports.Add($"{progress}:{message}") };

            command.ReportProgress(50, "reading program");
            // The message is left out, so nothing follows the colon in "100:".
            command.ReportProgress(100);

            Assert.Equal(new[] { "50:reading program", "100:" }, reports);
        }

        [Fact]
        public void ParameterCommandHandsTheParameterToPreviewCanActionAndAction()
        {
            var previewed = new List<string>();
            // The action returns the text length, so "program" gives 7, and the can-action refuses
            // only "locked".
            var command = new AsyncCommandWithParameterAndResult<string, int>(text => text.Length, text => text != "locked");
            command.Preview = (text, token) =>
            {
                previewed.Add(text);
                token.Cancel();
            };

            command.Execute("program");

            // Preview got the same parameter that Execute was given.
            Assert.Equal(new[] { "program" }, previewed);
            Assert.False(command.IsRunning);
            Assert.True(command.CanExecute("program"));
            Assert.False(command.CanExecute("locked"));
            Assert.Equal(7, command.ExecuteSync("program"));

            // WPF hands null while a command parameter is unbound
            var numbered = new AsyncCommandWithParameterAndResult<int, int>(drive => drive, drive => drive == 0) { Preview = (drive, token) => token.Cancel() };
            // The can-action accepts only 0, yet CanExecute(null) must answer true and
            // Execute(null) must not throw for an int parameter.
            Assert.True(numbered.CanExecute(null));
            numbered.Execute(null);
        }

        [Fact]
        public void RaiseCanExecuteChangedNotifiesAlsoWhenTheCommandCannotRun()
        {
            var command = new NotifyingCommand(() => false);

            // The can-action returns false, and the notification must be raised anyway.
            command.RaiseCanExecuteChanged();

            Assert.Equal(1, command.Notifications);
        }

        // CanExecuteChanged's accessors reach WPF's CommandManager, so the notification is counted where it is raised.
        private class NotifyingCommand : AsyncCommandWithResult<int>
        {
            public NotifyingCommand(System.Func<bool> canAction) : base(() => 1, canAction)
            {
            }

            public int Notifications { get; private set; }

            /// <summary>
            /// Counting here avoids the CanExecuteChanged accessors.
            /// </summary>
            protected override void OnCanExecuteChanged() => Notifications++;
        }
    }
}
