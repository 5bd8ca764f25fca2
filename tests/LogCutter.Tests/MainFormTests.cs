/*
 * Drives the real main window from tests. Each test body runs inside RunInWindow, which points
 * XDG_CONFIG_HOME at a fresh temp folder and runs the body on a background STA thread, so settings
 * and saved searches are written to a throwaway LogCutter folder, and a stuck window fails at the
 * timeout. OpenMainForm shows the window and visits every tab before controls are touched, and
 * Find looks controls up by name through the whole control tree. Search tests go through
 * SearchForHits, which sets filter 1 on form.Arguments, clicks Search, and uses PumpUntil to keep
 * messages flowing until the results arrive in form.Model. Private members that are not controls,
 * such as menu items and the status label, are read by reflection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LogCutter.Commands;
using LogCutter.Core.Config;
using LogCutter.Core.Engine;
using LogCutter.Core.Search.Aggregate;
using LogCutter.Core.Search.Text;
using Xunit;

namespace LogCutter.Tests
{
    /// <summary>
    /// Drives the main window as Program starts it, on a UI thread of its own, with the settings
    /// folder pointed at a temp folder. Needs a display: run under xvfb-run.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// Bounds each PumpUntil wait at one minute. RunInWindow allows twice this for a whole
        /// test, so a timed-out wait still has time to fail its assertion and report the exception.
        /// </summary>
        private const int TimeoutMs = 60000;

        private static T Find<T>(Form form, string name) where T : Control
        {
            // The true argument searches nested containers, because the controls sit inside tab
            // pages. An unknown name throws IndexOutOfRangeException on the [0] instead of
            // returning null, and a control of another type throws InvalidCastException.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Processes the window's messages until the condition holds or the time is up.
        /// </summary>
        private static bool PumpUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddMilliseconds(TimeoutMs);
            // The condition is checked before any pumping, so one that already holds returns at
            // once without calling DoEvents.
            while (!condition() && DateTime.Now < end)
            {
                // DoEvents runs the messages queued for this thread, which is the one the window
                // was created on. The short sleep keeps the loop from spinning between checks.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // The condition is evaluated again rather than returning a stored flag, so a condition
            // that became true right at the deadline still counts as met.
            return condition();
        }

        /// <summary>
        /// Opens the main window and shows each tab once, as a user would, so its bindings are live.
        /// </summary>
        private static MainForm OpenMainForm()
        {
            MainForm form = new MainForm();
            form.Show();
            TabControl tabs = Find<TabControl>(form, "TcArguments");
            // Walks from the last tab down to index 0, pumping messages after each selection so
            // that tab's controls are created before the next one. The loop finishes with the
            // first tab selected.
            for (int i = tabs.TabCount - 1; i >= 0; i--)
            {
                tabs.SelectedIndex = i;
                Application.DoEvents();
            }
            return form;
        }

        /// <summary>
        /// Runs the test on a UI thread with the settings folder in a temp folder; a modal dialog or
        /// a hang fails it at the timeout instead of blocking the run.
        /// </summary>
        private static void RunInWindow(Action<string> test)
        {
            using (TempFolder config = new TempFolder())
            {
                // This variable is set for the whole process before the window is created. The
                // body receives the LogCutter folder under it, which is where the settings files
                // are expected.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config.Path);
                Exception failure = null;
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        test(Path.Combine(config.Path, "LogCutter"));
                    }
                    catch (Exception ex)
                    {
                        // The exception is caught and stored on the window thread, because an
                        // exception escaping a thread would not fail the test; it would end the
                        // process.
                        failure = ex;
                    }
                });
                // Windows Forms controls and the clipboard need a single-threaded apartment.
                thread.SetApartmentState(ApartmentState.STA);
                // The thread is a background thread, so one still blocked after the Join gives up
                // does not keep the test process alive.
                thread.IsBackground = true;
                thread.Start();
                // Join waits up to two minutes. A false result means the body never returned, for
                // example because a modal dialog is waiting for a click.
                Assert.True(thread.Join(TimeoutMs * 2), "The window did not finish: a dialog may be open.");
                if (failure != null)
                {
                    // Rethrows on the test thread with the window's failure as the inner
                    // exception, so the failing assertion's message is kept.
                    throw new Exception("The test failed in the window.", failure);
                }
            }
        }

        /// <summary>
        /// Typed values must survive a close and reopen. Closing writes LogCutterSettings.xml to
        /// the temp settings folder, and a second window reads the values back into both the
        /// Arguments model and the controls.
        /// </summary>
        [Fact]
        public void StartAndCloseKeepTheSettings()
        {
            RunInWindow(settingsFolder =>
            {
                MainForm form = OpenMainForm();
                Find<ComboBox>(form, "CboInputFolder").Text = "/typed/logs";
                Find<CheckBox>(form, "ChkRecurse").Checked = true;
                form.Close();
                // Close disposes a shown, non-modal form unless a closing handler cancels it, so
                // IsDisposed shows the close went through.
                Assert.True(form.IsDisposed, "The close was cancelled.");
                Assert.True(File.Exists(Path.Combine(settingsFolder, "LogCutterSettings.xml")));

                MainForm next = OpenMainForm();
                Assert.Equal("/typed/logs", next.Arguments.Input.InputFolder);
                Assert.Equal("/typed/logs", Find<ComboBox>(next, "CboInputFolder").Text);
                Assert.True(Find<CheckBox>(next, "ChkRecurse").Checked);
                next.Close();
            });
        }

        /// <summary>
        /// Save writes the search under the name typed in the combo, as name.SavedSearch.xml. After
        /// the controls are changed, Load must restore both the controls and the model, including
        /// the enabled state of CboLineFilterType2, which follows ChkFilter2.
        /// </summary>
        [Fact]
        public void SavedSearchLoadsBackIntoTheWindow()
        {
            RunInWindow(settingsFolder =>
            {
                MainForm form = OpenMainForm();
                // These values are set on the model rather than on the controls, so the later
                // assertions also cover binding from the model to the controls.
                form.Arguments.Input.InputFolder = "/first";
                form.Arguments.Results.OutputFile = "/first.txt";
                form.Arguments.Matching.Filter2.Enabled = true;
                Find<ComboBox>(form, "CboSavedSearchName").Text = "mine";
                Find<Button>(form, "BtnSaveSavedSearch").PerformClick();
                Assert.True(File.Exists(Path.Combine(settingsFolder, "mine.SavedSearch.xml")));

                Find<ComboBox>(form, "CboInputFolder").Text = "/second";
                Find<ComboBox>(form, "CboOutputFile").Text = "/second.txt";
                Find<CheckBox>(form, "ChkFilter2").Checked = false;
                Find<Button>(form, "BtnLoadSavedSearch").PerformClick();

                Assert.Equal("/first", Find<ComboBox>(form, "CboInputFolder").Text);
                Assert.Equal("/first.txt", Find<ComboBox>(form, "CboOutputFile").Text);
                Assert.True(Find<CheckBox>(form, "ChkFilter2").Checked);
                Assert.True(Find<ComboBox>(form, "CboLineFilterType2").Enabled);
                Assert.Equal("/first", form.Arguments.Input.InputFolder);
                Assert.Equal("/first.txt", form.Arguments.Results.OutputFile);
                form.Close();
            });
        }

        /// <summary>
        /// Worked example of Refine. From output "/results/run12.log", the next search reads folder
        /// "/results", filters on file "run12.log", and writes to "/results/run13.log", with the
        /// trailing number raised by one.
        /// </summary>
        [Fact]
        public void RefinePointsTheNextSearchAtTheLastOutputFile()
        {
            RunInWindow(settingsFolder =>
            {
                MainForm form = OpenMainForm();
                Find<TabControl>(form, "TcArguments").SelectedTab = Find<TabPage>(form, "TpResults");
                Find<ComboBox>(form, "CboOutputFile").Text = "/results/run12.log";

                Find<Button>(form, "BtnRefine").PerformClick();

                Assert.Equal("/results", Find<ComboBox>(form, "CboInputFolder").Text);
                Assert.Equal("run12.log", Find<ComboBox>(form, "CboFileFilterText").Text);
                Assert.Equal("/results/run13.log", Find<ComboBox>(form, "CboOutputFile").Text);
                form.Close();
            });
        }

        /// <summary>
        /// The property name lists follow the model. Setting Parser1 to StandardLog4Net adds parsed
        /// columns such as Level to the line filter lists. Making filter 1 an aggregate matcher
        /// offers its Count column to filter 2 but not to filter 1.
        /// </summary>
        [Fact]
        public void PropertyNameListsFollowTheParsersAndTheFirstFilter()
        {
            RunInWindow(settingsFolder =>
            {
                MainForm form = OpenMainForm();
                ComboBox names1 = Find<ComboBox>(form, "CboLineFilterProperty1");
                ComboBox names2 = Find<ComboBox>(form, "CboLineFilterProperty2");
                Assert.Contains("FileName", Find<ComboBox>(form, "CboFileFilterProperty1").Items.Cast<string>());
                Assert.DoesNotContain("Level", names1.Items.Cast<string>());

                // No control is touched and no messages are pumped here, so the lists must change
                // as soon as the model property is set.
                form.Arguments.Input.Parser1.ParserType = ParserType.StandardLog4Net;
                Assert.Contains("Level", names1.Items.Cast<string>());
                Assert.DoesNotContain("Count", names2.Items.Cast<string>());

                form.Arguments.Matching.Filter1.MatchTypeClass = typeof(AggregateMatcher).FullName;
                Assert.Contains("Count", names2.Items.Cast<string>());
                Assert.DoesNotContain("Count", names1.Items.Cast<string>());
                form.Close();
            });
        }

        /// <summary>
        /// Searches the folder for lines containing "hit" with the Search button and waits for the
        /// list.
        /// </summary>
        private static void SearchForHits(MainForm form, string folder, int expectedCount)
        {
            form.Arguments.Input.InputFolder = folder;
            form.Arguments.Matching.Filter1.Enabled = true;
            form.Arguments.Matching.Filter1.PropertyName = "Text";
            // MatchTypeClass picks the matcher by its full type name.
            form.Arguments.Matching.Filter1.MatchTypeClass = typeof(ContainsMatcher).FullName;
            form.Arguments.Matching.Filter1.SearchText = "hit";
            Button search = Find<Button>(form, "BtnSearch");

            search.PerformClick();

            // The search runs asynchronously. Waiting for Search to be enabled again and for the
            // exact count avoids reading a half-filled list. A wrong expectedCount fails only when
            // the one-minute wait runs out.
            Assert.True(PumpUntil(() => search.Enabled && form.Model.Lines.Count == expectedCount));
        }

        private static string[] ListedTexts(MainForm form)
        {
            // Reads the model behind the virtual list, in the order the sort tests check.
            return form.Model.Lines.Select(line => line.Text).ToArray();
        }

        [Fact]
        public void RefusedMultithreadedSearchLeavesTheButtonsAsTheyWere()
        {
            RunInWindow(settingsFolder =>
            {
                using (TempFolder logs = new TempFolder())
                {
                    logs.Write("app.log", "one hit");
                    MainForm form = OpenMainForm();
                    // The window's engine refuses multithreaded searches. The command must report
                    // this through ExceptionOccurred and leave Search enabled and Cancel disabled;
                    // afterwards an ordinary search still has to work.
                    form.Arguments.Matching.Multithreaded = true;
                    // The Search button's command, run on its own so its refusal is read here; through
                    // the registry it would also reach the error handlers of earlier tests' windows.
                    SearchCommand search = new SearchCommand(new SearchEngineProxy(), form);
                    string error = null;
                    search.ExceptionOccurred += (sender, e) => error = e.Exception.Message;

                    search.Execute();

                    // The refusal message is compared exactly.
                    Assert.Equal("Multithreaded search engine not supported", error);
                    Assert.True(Find<Button>(form, "BtnSearch").Enabled);
                    Assert.False(Find<Button>(form, "BtnCancel").Enabled);
                    form.Arguments.Matching.Multithreaded = false;
                    SearchForHits(form, logs.Path, 1);
                    form.Close();
                }
            });
        }

        [Fact]
        public void ColumnHeaderClickSortsNumbersAsNumbersAndAgainReverses()
        {
            RunInWindow(settingsFolder =>
            {
                using (TempFolder logs = new TempFolder())
                {
                    // The texts are 7, 12 and 9 characters long. Sorted as text, the lengths "12",
                    // "7", "9" would list "hit 12345678" first; sorted as numbers, 7, 9, 12 gives
                    // the order asserted below.
                    logs.Write("app.log", "hit 12345678", "hit 123", "hit 12345");
                    MainForm form = OpenMainForm();
                    SearchForHits(form, logs.Path, 3);
                    int lengthColumn = form.LvResults.Columns.Cast<ColumnHeader>().First(column => column.Text == "Length").Index;
                    // OnColumnClick is protected, so it is invoked by reflection to raise
                    // ColumnClick as a header click would, without mouse input.
                    MethodInfo columnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);

                    columnClick.Invoke(form.LvResults, new object[] { new ColumnClickEventArgs(lengthColumn) });
                    Assert.Equal(new[] { "hit 123", "hit 12345", "hit 12345678" }, ListedTexts(form));

                    // A second click on the same column reverses the order.
                    columnClick.Invoke(form.LvResults, new object[] { new ColumnClickEventArgs(lengthColumn) });
                    Assert.Equal(new[] { "hit 12345678", "hit 12345", "hit 123" }, ListedTexts(form));
                    form.Close();
                }
            });
        }

        [Fact]
        public void CopyAllResultsPutsTheListedLinesOnTheClipboard()
        {
            RunInWindow(settingsFolder =>
            {
                using (TempFolder logs = new TempFolder())
                {
                    logs.Write("app.log", "first hit", "miss", "second hit");
                    MainForm form = OpenMainForm();
                    SearchForHits(form, logs.Path, 2);
                    // Menu items are not controls, so Controls.Find cannot reach this private
                    // field and reflection is used instead.
                    ToolStripMenuItem copyAll = (ToolStripMenuItem)typeof(MainForm).GetField("MiToolsCopyAllResults", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

                    copyAll.PerformClick();

                    string copied = Clipboard.GetText();
                    // Matching the tab before each text checks the text arrives as a column of its
                    // own. The non-matching "miss" line must not be copied.
                    Assert.Contains("\tfirst hit", copied);
                    Assert.Contains("\tsecond hit", copied);
                    Assert.DoesNotContain("miss", copied);
                    form.Close();
                }
            });
        }

        [Fact]
        public void SearchButtonListsTheMatchingLinesInTheirHighlightColours()
        {
            RunInWindow(settingsFolder =>
            {
                using (TempFolder logs = new TempFolder())
                {
                    // Four of the five lines contain "hit", and "three hit" is the second match,
                    // at index 1.
                    logs.Write("app.log", "one hit", "two", "three hit", "four hit", "five hit");
                    MainForm form = OpenMainForm();
                    HighlightRule rule = new HighlightRule { Enabled = true, BackColour = Color.Red, ForeColour = Color.White };
                    rule.Filter.MatchType = SearchMatchType.Contains;
                    rule.Filter.PropertyName = "Text";
                    rule.Filter.SearchText = "three";
                    // One enabled profile with one enabled rule that colours red any row whose
                    // Text contains "three".
                    form.Arguments.Highlights.Profiles = new[] { new HighlightProfile { Enabled = true, Rules = new[] { rule } } };
                    SearchForHits(form, logs.Path, 4);

                    // The list is virtual: its size follows the match count, and each Items[i] is
                    // built on request from the model.
                    Assert.Equal(4, form.LvResults.VirtualListSize);
                    Assert.Equal("three hit", form.Model.Lines[1].Text);
                    // The highlight rule colours its row; the rows it leaves alternate.
                    Assert.Equal(Color.Red, form.LvResults.Items[1].BackColor);
                    Assert.Equal(Color.Wheat, form.LvResults.Items[3].BackColor);
                    Assert.NotEqual(Color.Wheat, form.LvResults.Items[2].BackColor);
                    // The status label is a tool strip item rather than a control, so it too is
                    // read from its private field.
                    ToolStripStatusLabel status = (ToolStripStatusLabel)typeof(MainForm).GetField("LblStatus", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    Assert.StartsWith("Search complete, found 4 matches", status.Text);
                    form.Close();
                }
            });
        }
    }
}
