/*
 * Checks the threading and UI helpers: the two asynchronous commands running actions in order on
 * pool threads, BaseCmdHandler running queued commands on its own thread, and the processor and
 * timer running overridden work off the caller's thread. It also checks the list traverser and
 * iterators and the panel methods that arrange child forms. Step builds actions that record their
 * name, a mark if they ran on a pool thread, and the first argument, which lets the tests check
 * order and thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SelveTra.Helper;
using SelveTra.Other;
using SelveTra.Other.AsyncCommand;
using SelveTra.Other.Iterator;
using Xunit;

namespace SelveTra.Tests
{
    public class OtherTests
    {
        /// <summary>
        /// The ResultData carries the action's name as its message, so the final result shows which
        /// action ran last.
        /// </summary>
        private static Func<object[], ResultData> Step(List<string> done, string name, ReplyPackageResult result)
        {
            return args =>
            {
                done.Add(name + (Thread.CurrentThread.IsThreadPoolThread ? "@pool" : "") + args[0]);
                return new ResultData { ReplyPackageResult = result, ResultMsg = name };
            };
        }

        /// <summary>
        /// Always throws, to check that an exception becomes a failure result.
        /// </summary>
        private static ResultData Broken(object[] args)
        {
            throw new InvalidOperationException("broken");
        }

        [Fact]
        public void CommonCommandRunsInOrderOffThisThreadAndStopsAtTheFirstFailure()
        {
            List<string> done = new List<string>();
            ResultData result = null;
            ManualResetEvent finished = new ManualResetEvent(false);
            // b returns timeout, so c never runs and the callback gets b's result. Every action
            // gets the same argument array, whose first item ! shows in each record.
            new CommonAsyncCommand(new List<Func<object[], ResultData>>
            {
                Step(done, "a", ReplyPackageResult.Success), Step(done, "b", ReplyPackageResult.timeout), Step(done, "c", ReplyPackageResult.Success),
            }, r => { result = r; finished.Set(); }, new object[] { "!" }).Execute();
            Assert.True(finished.WaitOne(5000));
            Assert.Equal(new[] { "a@pool!", "b@pool!" }, done);
            Assert.Equal(ReplyPackageResult.timeout, result.ReplyPackageResult);
            Assert.Equal("b", result.ResultMsg);

            // An action that throws ends the chain with a failure, not the result before it
            finished.Reset();
            new CommonAsyncCommand(new List<Func<object[], ResultData>> { Step(done, "d", ReplyPackageResult.Success), Broken }, r => { result = r; finished.Set(); }, new object[] { "!" }).Execute();
            Assert.True(finished.WaitOne(5000));
            // The exception becomes a RaiseAnException result whose message is the exception's
            // message.
            Assert.Equal(ReplyPackageResult.RaiseAnException, result.ReplyPackageResult);
            Assert.Equal("broken", result.ResultMsg);
        }

        [Fact]
        public void UICommandSetsBusyStateAndTipsAroundTheChain()
        {
            // Runs with two tips, one tip and none. The countdown needs both the result callback
            // and the end-busy callback to signal.
            foreach (List<string> tips in new[] { new List<string> { "tip 1", "tip 2" }, new List<string> { "one tip" }, new List<string>() })
            {
                List<string> done = new List<string>(), texts = new List<string>();
                int begun = 0;
                ResultData result = null;
                CountdownEvent finished = new CountdownEvent(2);
                // After the tips come the result callback, the begin-busy callback, the end-busy
                // callback, the action arguments and the tip text setter.
                new UIAsyncCommand(new List<Func<object[], ResultData>> { Step(done, "a", ReplyPackageResult.Success), Step(done, "b", ReplyPackageResult.Success) },
                    tips, r => { result = r; finished.Signal(); }, () => Interlocked.Increment(ref begun), () => finished.Signal(), new object[] { "" }, texts.Add).Execute();
                Assert.True(finished.Wait(5000));
                // The short pause lets any late tip or begin-busy call land before the lists and
                // counts are read.
                Thread.Sleep(200);
                if (tips.Count == 0)
                {
                    // Without a tip nothing runs, and the callback gets no result
                    Assert.Empty(done);
                    Assert.Null(result);
                    continue;
                }
                Assert.Equal(new[] { "a@pool", "b@pool" }, done);
                // Tips are shown one per action while tips remain, and begin-busy runs once per
                // tip shown. With one tip, that is one text and one begin; with two tips, two of
                // each.
                Assert.Equal(tips.Count == 1 ? tips : new List<string> { "tip 1", "tip 2" }, texts);
                Assert.Equal(tips.Count == 1 ? 1 : 2, begun);
                Assert.Equal("b", result.ResultMsg);
            }
            ResultData failed = null;
            CountdownEvent ended = new CountdownEvent(2);
            // A null begin-busy callback is accepted, and a throwing action still ends busy and
            // reports RaiseAnException.
            new UIAsyncCommand(new List<Func<object[], ResultData>> { Broken }, new List<string> { "tip" }, r => { failed = r; ended.Signal(); }, null, () => ended.Signal()).Execute();
            Assert.True(ended.Wait(5000));
            Assert.Equal(ReplyPackageResult.RaiseAnException, failed.ReplyPackageResult);
        }

        /// <summary>
        /// Records the thread it ran on and throws when its name is null, so the test can see the
        /// handler carry on past a failing command.
        /// </summary>
        private class RecordCmd : ICmd
        {
            private readonly List<string> _done;
            private readonly string _name;
            public Thread Thread;

            public RecordCmd(List<string> done, string name)
            {
                _done = done;
                _name = name;
            }

            public void Execute()
            {
                Thread = Thread.CurrentThread;
                if (_name == null)
                {
                    throw new InvalidOperationException("bad command");
                }
                _done.Add(_name);
            }
        }

        [Fact]
        public void CmdHandlerRunsCommandsInOrderPastAFailureAndStopEndsItsThread()
        {
            List<string> done = new List<string>();
            BaseCmdHandler handler = new BaseCmdHandler();
            handler.Start();
            RecordCmd last = new RecordCmd(done, "3");
            // The null-named command throws between 1 and 2, and the others still run in order.
            foreach (RecordCmd cmd in new[] { new RecordCmd(done, "1"), new RecordCmd(done, null), new RecordCmd(done, "2"), last })
            {
                handler.OnCmd(cmd);
            }
            handler.Stop();
            Assert.Equal(new[] { "1", "2", "3" }, done);
            // The commands ran on the handler's own thread, which has ended by the time Stop
            // returns.
            Assert.NotEqual(Thread.CurrentThread, last.Thread);
            Assert.False(last.Thread.IsAlive);

            // Started again, it waits for commands on a live handle and logs no error
            string systemLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LctLog", "SystemLog.log");
            // Only system log text added after this point is checked, so older entries don't
            // count.
            int logged = File.ReadAllText(systemLog).Length;
            handler.Start();
            handler.OnCmd(new RecordCmd(done, "4"));
            handler.Stop();
            // The command queued after the restart runs and lands after the three earlier ones.
            Assert.Equal("4", done[3]);
            Assert.DoesNotContain("ObjectDisposed", File.ReadAllText(systemLog).Substring(logged));
        }

        /// <summary>
        /// Its Run loops forever, reporting its thread id, and ends only when Stop ends the thread.
        /// </summary>
        private class InfoProcessor : BaseWorkThreadProcessor
        {
            public Thread Worker;

            protected override void Run()
            {
                Worker = Thread.CurrentThread;
                while (true)
                {
                    OnProcessingInfo(this, new ProcessingInfoEventArgs("running on " + Thread.CurrentThread.ManagedThreadId));
                    Thread.Sleep(10);
                }
            }
        }

        [Fact]
        public void WorkThreadProcessorRunsOnItsOwnThread()
        {
            string info = null;
            ManualResetEvent running = new ManualResetEvent(false);
            InfoProcessor processor = new InfoProcessor();
            processor.ProcessingInfo += (sender, e) => { info = e.InfoMsg; running.Set(); };
            processor.Start();
            Assert.True(running.WaitOne(5000));
            // The reported thread id differs from the test thread's, so Run is on a separate
            // thread.
            Assert.NotEqual("running on " + Thread.CurrentThread.ManagedThreadId, info);
            processor.Stop();
            // Join succeeding shows that Stop ended the looping thread.
            Assert.True(processor.Worker.Join(5000));
        }

        /// <summary>
        /// Counts how often the timer calls Run.
        /// </summary>
        private class CountTimer : BaseTimer
        {
            public int Count;

            protected override void Run(object o)
            {
                Interlocked.Increment(ref Count);
            }
        }

        [Fact]
        public void TimerRunsEachIntervalUntilStopped()
        {
            CountTimer timer = new CountTimer();
            // Started with 1, the timer is expected to run at least twice within 2.5 seconds.
            timer.Start(1);
            Assert.False(timer.IsStopped());
            Thread.Sleep(2500);
            timer.Stop();
            int count = timer.Count;
            Assert.True(count >= 2 && timer.IsStopped());
            // No further run is counted after Stop over another 1.5 seconds.
            Thread.Sleep(1500);
            Assert.Equal(count, timer.Count);
        }

        /// <summary>
        /// Records each item it visits and fails on the text bad.
        /// </summary>
        private class CheckTraverser : ListTraverser<string>
        {
            public readonly List<string> Seen = new List<string>();

            public CheckTraverser(List<string> list) : base(list)
            {
            }

            protected override bool ProcessItem(string item)
            {
                Seen.Add(item);
                return item != "bad";
            }
        }

        [Fact]
        public void TraverserStopsAtTheFirstItemThatFails()
        {
            CheckTraverser traverser = new CheckTraverser(new List<string> { "a", "bad", "c" });
            // Traverse returns false at the first failing item and visits none after it. With no
            // failure it returns true.
            Assert.False(traverser.Traverse());
            Assert.Equal(new[] { "a", "bad" }, traverser.Seen);
            Assert.True(new CheckTraverser(new List<string> { "a", "c" }).Traverse());
            // Moving past the only item leaves the iterator done, with CurrentItem null.
            // NullIterator is done from the start.
            ListIterator<string> iterator = new ListIterator<string>(new List<string> { "a" });
            iterator.First();
            iterator.Next();
            Assert.True(iterator.IsDone());
            Assert.Null(iterator.CurrentItem());
            NullIterator<string> empty = new NullIterator<string>();
            empty.First();
            Assert.True(empty.IsDone());
            Assert.Null(empty.CurrentItem());
        }

        /// <summary>
        /// A 900 by 600 panel holding count borderless, maximized child forms.
        /// </summary>
        private static Panel PanelWith(int count)
        {
            Panel panel = new Panel { Width = 900, Height = 600 };
            for (int i = 0; i < count; i++)
            {
                panel.Controls.Add(new Form { TopLevel = false, FormBorderStyle = FormBorderStyle.None, WindowState = FormWindowState.Maximized });
            }
            return panel;
        }

        private static Rectangle[] Bounds(Panel panel)
        {
            Rectangle[] bounds = new Rectangle[panel.Controls.Count];
            for (int i = 0; i < bounds.Length; i++)
            {
                bounds[i] = panel.Controls[i].Bounds;
            }
            return bounds;
        }

        [Fact]
        public void ChildFormsArePlacedCascadedHorizontallyAndVertically()
        {
            Panel many = PanelWith(7);
            // Seven forms cascade: each is 800 by 450 and offset 30 pixels right and down from the
            // one before, and maximized forms are set to Normal.
            many.PlacedtheForms();
            // Each placed form is brought to the front, so the collection's order changes as they are placed
            Assert.Equal(new[] { 180, 150, 120, 90, 60, 30, 0 }, Array.ConvertAll(Bounds(many), x => x.Y == x.X && x.Size == new Size(800, 450) ? x.X : -1));
            Assert.Equal(FormWindowState.Normal, ((Form)many.Controls[0]).WindowState);

            Panel four = PanelWith(4);
            // Four forms tile as a two-by-two grid of 450 by 300, filling each column top to
            // bottom first.
            four.PlacedtheForms();
            Assert.Equal(new[] { new Rectangle(0, 0, 450, 300), new Rectangle(0, 300, 450, 300), new Rectangle(450, 0, 450, 300), new Rectangle(450, 300, 450, 300) }, Bounds(four));

            Panel rows = PanelWith(3);
            // Three forms stack as full-width rows 600 / 3 = 200 high. The collection order again
            // shifts as each form is brought to the front.
            rows.HorizontalPlace();
            Assert.Equal(new[] { new Rectangle(0, 0, 900, 200), new Rectangle(0, 400, 900, 200), new Rectangle(0, 200, 900, 200) }, Bounds(rows));

            Panel columns = PanelWith(6);
            // Six forms give a three-column, two-row grid of 300 by 300 cells: control 5 is in the
            // third column's lower row, and control 2 in the second column's upper row.
            columns.VerticalPlace();
            Assert.Equal(new Rectangle(600, 300, 300, 300), columns.Controls[5].Bounds);
            Assert.Equal(new Rectangle(300, 0, 300, 300), columns.Controls[2].Bounds);
        }
    }
}
