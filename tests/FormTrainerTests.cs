/*
 * UI tests that drive the script trainer form on the test thread: each test opens a fresh form
 * over its own temporary scripts folder, sets controls found by name, presses buttons and collects
 * the captions of the message boxes that appear. Answering wraps each action with a timer that
 * dismisses those boxes, so modal dialogs do not stall the test. Results are read from the step
 * list's text and from the saved file with comment lines dropped. Parallel runs are disabled
 * because Answering presses boxes of every open form in the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Web_MassUpdater_Tool.Tests
{
    /// <summary>
    /// xUnit creates one instance per test and calls Dispose after it, so every test gets its own
    /// folder and form.
    /// </summary>
    public class FormTrainerTests : IDisposable
    {
        /// <summary>
        /// A Guid makes the folder unique per test; it is created when the instance is built and
        /// removed with its contents in Dispose.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "trainer-" + Guid.NewGuid())).FullName;
        /// <summary>
        /// Dispose reads this without a null check, so each test must call Open before it ends.
        /// </summary>
        private FormTrainer _form = null!;

        public void Dispose()
        {
            // Tests that close the form themselves leave it disposed, and calling Close on a
            // disposed form throws.
            if (!_form.IsDisposed) _form.Close();
            Directory.Delete(_folder, true);
        }

        /// <summary>Runs the action, pressing <paramref name="answer"/> (else OK) on every message box it shows; returns their captions.</summary>
        internal static List<string> Answering(string answer, Action action)
        {
            // Captions are kept in the order boxes first appear; seen stops presses repeated on
            // later ticks from adding duplicates.
            var captions = new List<string>();
            var seen = new HashSet<Form>();
            // A Windows Forms timer ticks through this thread's message loop, so ticks are handled
            // while a modal box shown by the action is pumping messages; leaving the using
            // disposes it and stops all presses.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // A box is pressed on every tick while it is open, as Mono may drop a press made before its modal loop starts.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => !(f is FormTrainer) && f.Visible).ToList())
                    {
                        if (seen.Add(box)) captions.Add(box.Text);
                        // OrderBy puts false before true and is stable, so the button whose text
                        // equals answer comes first, else the first button in control order; for
                        // answer No on a Yes/No box, No (false) sorts ahead of Yes (true).
                        var button = box.Controls.OfType<Button>().OrderBy(b => b.Text != answer).First(); // a box without that answer gets OK
                        // The click is posted rather than made inside the tick, so it runs from
                        // the box's own loop; the IsDisposed check covers presses from earlier
                        // ticks that arrive after the box closed.
                        box.BeginInvoke((Action)(() => { if (!box.IsDisposed) button.PerformClick(); }));
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        /// <summary>
        /// Searches nested controls too; Single throws if the name is missing or repeated, and the
        /// cast throws on another control type.
        /// </summary>
        internal static T Get<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        private List<string> Click(string button, string answer = "OK") => Answering(answer, Get<Button>(_form, button).PerformClick);

        private string[] Steps() => Get<ListBox>(_form, "lstTrainerScriptSteps").Items.Cast<string>().ToArray();

        private void Open(string? scriptFile = null)
        {
            // A file name means editing that file inside the test folder; none means a new script.
            // Show rather than ShowDialog leaves the test thread free to drive the form.
            _form = scriptFile == null ? new FormTrainer(_folder) : new FormTrainer(_folder, Path.Combine(_folder, scriptFile));
            _form.Show();
        }

        /// <summary>
        /// Dropping lines that start with # leaves only the commands and blank lines to compare.
        /// </summary>
        private string[] ScriptLines(string name) =>
            File.ReadAllLines(Path.Combine(_folder, name)).Where(l => !l.StartsWith("#")).ToArray();

        private void Pick(ScriptActionType action) => Get<ComboBox>(_form, "cmbStepActionType").SelectedItem = action;

        [Fact]
        public void NewScript_ListsDefaultSteps_AndSavesDefineBeforeThem()
        {
            Open();
            // A new script starts with one URL and one LOG step, each with timeout 20 and not
            // critical.
            Assert.Equal(new[]
            {
                "L1: L1: URL   Val: http://${ip}/ (Timeout: 20, Critical: False)",
                "L2: L2: LOG   Val: Navigated to device ${ip} for scraping. (Timeout: 20, Critical: False)",
            }, Steps());
            Assert.Equal(new[] { "Script Saved" }, Click("btnSaveScript"));
            // Saving writes a DEFINE line and a blank line ahead of the listed steps, though
            // DEFINE never appears in the list.
            Assert.Equal(new[] { "DEFINE new_password changeme", "", "URL http://${ip}/", "LOG Navigated to device ${ip} for scraping." },
                         ScriptLines("NewScrapeScript.txt"));
        }

        [Fact]
        public void EditScript_LoadsEachCommandAsParsed_AndSkipsUnknownCommandsAndSelectors()
        {
            // Each line checks a parsing rule: comments, blanks and DEFINE are not listed, runs of
            // spaces collapse, a trailing CRITICAL in any case is consumed, command and selector
            // names ignore case and leading spaces, and lines with an unknown command, a CLICK CSS
            // selector or a non-numeric column timeout are dropped.
            File.WriteAllLines(Path.Combine(_folder, "Login.txt"), new[]
            {
                "# header", "DEFINE admin_pass secret  word", "",
                "URL http://${ip}/login", "LOG Opening   login", "WAIT_MS 500", "WAIT_MS soon",
                "INPUT ID user ${username} critical", "INPUT XPATH //input[@name='p'] my pass",
                "CLICK ID submit CRITICAL", "WAIT_VISIBLE XPATH //div 15", "WAIT_INVISIBLE ID spinner CRITICAL",
                "VERIFY_LOGIN_FAIL_IF_VISIBLE CSS err 5", "VERIFY_LOGIN",
                "GET_VALUE_CREATE_COLUMN XPATH //td Serial 30 CRITICAL", "GET_VALUE_CREATE_COLUMN ID sn Serial later",
                "IF_VISIBLE ID popup 3 CRITICAL", "  click id close", "END_IF",
                "BOGUS ID x", "CLICK CSS .x", "VERIFY_COMPLETE critical",
            });
            Open("Login.txt");
            Assert.Equal("Login", Get<TextBox>(_form, "txtTrainerScriptName").Text);
            // Worked cases: WAIT_MS soon loads with an empty value; VERIFY_LOGIN_FAIL_IF_VISIBLE
            // CSS leaves the selector type blank but keeps err and timeout 5; IF_VISIBLE ID popup
            // 3 CRITICAL keeps timeout 3 yet shows Critical False. The position prefix is cut by
            // length only.
            Assert.Equal(new[]
            {
                "URL   Val: http://${ip}/login (Timeout: 20, Critical: False)",
                "LOG   Val: Opening login (Timeout: 20, Critical: False)",
                "WAIT_MS   Val: 500 (Timeout: 20, Critical: False)",
                "WAIT_MS   Val:  (Timeout: 20, Critical: False)",
                "INPUT ID user Val: ${username} (Timeout: 20, Critical: True)",
                "INPUT XPATH //input[@name='p'] Val: my pass (Timeout: 20, Critical: False)",
                "CLICK ID submit Val:  (Timeout: 20, Critical: True)",
                "WAIT_VISIBLE XPATH //div Val:  (Timeout: 15, Critical: False)",
                "WAIT_INVISIBLE ID spinner Val:  (Timeout: 20, Critical: True)",
                "VERIFY_LOGIN_FAIL_IF_VISIBLE  err Val:  (Timeout: 5, Critical: False)",
                "VERIFY_LOGIN   Val:  (Timeout: 20, Critical: False)",
                "GET_VALUE_CREATE_COLUMN XPATH //td AsColumn: Serial (Timeout: 30, Critical: True)",
                "IF_VISIBLE ID popup Val:  (Timeout: 3, Critical: False)",
                "CLICK ID close Val:  (Timeout: 20, Critical: False)",
                "END_IF   Val:  (Timeout: 20, Critical: False)",
                "VERIFY_COMPLETE   Val:  (Timeout: 20, Critical: True)",
            }, Steps().Select((s, i) => s.Substring($"L{i + 1}: L{i + 1}: ".Length)));
            // Saving an edited file writes back to it without an overwrite prompt.
            Assert.Equal(new[] { "Script Saved" }, Click("btnSaveScript"));
            // IF_VISIBLE is written without CRITICAL, the lowercase click comes back as CLICK ID
            // close, and critical is written in upper case.
            Assert.Equal(new[] { "IF_VISIBLE ID popup 3", "CLICK ID close", "END_IF", "VERIFY_COMPLETE CRITICAL" },
                         ScriptLines("Login.txt").SkipWhile(l => !l.StartsWith("IF_VISIBLE")));
        }

        [Fact]
        public void EditScript_MissingFile_ShowsErrorAndClosesTrainer()
        {
            // Open runs inside Answering because the Error box for a missing file is modal and
            // appears while the form opens.
            Assert.Equal(new[] { "Error" }, Answering("OK", () => Open("Missing.txt")));
            Assert.False(_form.Visible);
            Assert.Equal(DialogResult.Cancel, _form.DialogResult);
        }

        [Fact]
        public void StepBuilder_EnablesOnlyTheActionsFields_RefusesMissingInput_AndAppendsCompleteStep()
        {
            Open();
            var selectorType = Get<ComboBox>(_form, "cmbStepSelectorType");
            var selectorValue = Get<TextBox>(_form, "txtStepSelectorValue");
            var value = Get<TextBox>(_form, "txtStepValue");
            var timeout = Get<NumericUpDown>(_form, "nudStepTimeout");
            var critical = Get<CheckBox>(_form, "chkStepIsCritical");
            // Flag order: selector type, value, timeout, critical.
            Func<bool[]> enabled = () => new[] { selectorType.Enabled, value.Enabled, timeout.Enabled, critical.Enabled };

            // CLICK takes a selector and may be critical; WAIT_MS takes only a value; IF_VISIBLE
            // takes a selector and timeout but cannot be critical.
            Pick(ScriptActionType.CLICK);
            Assert.Equal(new[] { true, false, false, true }, enabled());
            Pick(ScriptActionType.WAIT_MS);
            Assert.Equal(new[] { false, true, false, false }, enabled());
            Pick(ScriptActionType.IF_VISIBLE);
            Assert.Equal(new[] { true, false, true, false }, enabled());

            Pick(ScriptActionType.GET_VALUE_CREATE_COLUMN);
            Assert.Equal(new[] { true, true, true, true }, enabled());
            Assert.Equal("Column Name:", Get<Label>(_form, "lblStepValue").Text);
            // Add checks selector type, then selector value, then column name, refusing with Input
            // Missing at the first gap.
            Assert.Equal(new[] { "Input Missing" }, Click("btnAddStep")); // no selector type
            selectorType.SelectedItem = SelectorType.XPATH;
            Assert.Equal(new[] { "Input Missing" }, Click("btnAddStep")); // no selector value
            // The surrounding spaces are trimmed, so the step lists //td[2].
            selectorValue.Text = " //td[2] ";
            Assert.Equal(new[] { "Input Missing" }, Click("btnAddStep")); // no column name
            value.Text = "Serial";
            timeout.Value = 45;
            critical.Checked = true;
            Assert.Empty(Click("btnAddStep"));

            Assert.Equal(3, Steps().Length);
            // The new step is appended as L3 after the two defaults, with the timeout and critical
            // flag just set.
            Assert.Equal("L3: L3: GET_VALUE_CREATE_COLUMN XPATH //td[2] AsColumn: Serial (Timeout: 45, Critical: True)", Steps()[2]);
            // After a step is added, the action returns to URL and the selector and value boxes
            // are emptied.
            Assert.Equal(ScriptActionType.URL, Get<ComboBox>(_form, "cmbStepActionType").SelectedItem);
            Assert.Equal("", selectorValue.Text + value.Text);
        }

        [Fact]
        public void VariableButtons_ShownForInputOnly_InsertAtCaret()
        {
            Open();
            var value = Get<TextBox>(_form, "txtStepValue");
            // The variable buttons stay hidden until INPUT is chosen.
            Assert.False(Get<Button>(_form, "btnInsertUsernameVar").Visible);
            Pick(ScriptActionType.INPUT);
            Assert.True(Get<Button>(_form, "btnInsertPasswordVar").Visible);
            value.Text = "ab";
            // Insertion happens at the caret, and the caret then sits after the inserted text:
            // with ab and caret 1, ${username} lands between a and b and ${password} follows it.
            value.SelectionStart = 1;
            Click("btnInsertUsernameVar");
            Assert.Equal("a${username}b", value.Text);
            Click("btnInsertPasswordVar");
            Assert.Equal("a${username}${password}b", value.Text);
        }

        [Fact]
        public void RemoveUpDown_ChangeTheList_AndRemoveWithoutSelectionSaysSo()
        {
            Open();
            var list = Get<ListBox>(_form, "lstTrainerScriptSteps");
            list.SelectedIndex = 1;
            // The selection moves with the step: index 1 goes to 0 and back.
            Click("btnMoveStepUp");
            Assert.Contains("LOG", Steps()[0]);
            Assert.Equal(0, list.SelectedIndex);
            Click("btnMoveStepDown");
            Assert.Contains("URL", Steps()[0]);
            Assert.Equal(1, list.SelectedIndex);
            // Remove deletes the selected LOG step and leaves no selection, so the next remove
            // reports No Selection and changes nothing.
            Click("btnRemoveStep");
            Assert.Equal(new[] { "L1: L1: URL   Val: http://${ip}/ (Timeout: 20, Critical: False)" }, Steps());
            Assert.Equal(new[] { "No Selection" }, Click("btnRemoveStep"));
            Assert.Single(Steps());
        }

        [Fact]
        public void SaveScript_ChecksNameAndContent_AsksBeforeOverwrite_AndRoundTrips()
        {
            // A file holding only a comment loads no steps, and saving it is refused as Empty
            // Script.
            File.WriteAllText(Path.Combine(_folder, "Empty.txt"), "# nothing\n");
            Open("Empty.txt");
            Assert.Equal(new[] { "Empty Script" }, Click("btnSaveScript"));
            _form.Close();

            Open();
            var saved = new List<string?>();
            // Collects the names ScriptSaved reports, to check it fires only when a file is
            // written.
            _form.ScriptSaved += (s, e) => saved.Add(e.SavedScriptName);
            var name = Get<TextBox>(_form, "txtTrainerScriptName");
            // The slash makes the name invalid, so nothing is saved.
            name.Text = "bad/name";
            Assert.Equal(new[] { "Invalid Script Name" }, Click("btnSaveScript"));

            // Three steps test the file format: a critical wait with timeout 7, an XPath
            // containing a space, and a column name containing a space.
            Pick(ScriptActionType.WAIT_VISIBLE);
            Get<ComboBox>(_form, "cmbStepSelectorType").SelectedItem = SelectorType.ID;
            Get<TextBox>(_form, "txtStepSelectorValue").Text = "main";
            Get<NumericUpDown>(_form, "nudStepTimeout").Value = 7;
            Get<CheckBox>(_form, "chkStepIsCritical").Checked = true;
            Click("btnAddStep");
            Pick(ScriptActionType.INPUT);
            Get<ComboBox>(_form, "cmbStepSelectorType").SelectedItem = SelectorType.XPATH;
            Get<TextBox>(_form, "txtStepSelectorValue").Text = "//input[@name='user name']";
            Get<TextBox>(_form, "txtStepValue").Text = "${password}";
            Click("btnAddStep");
            Pick(ScriptActionType.GET_VALUE_CREATE_COLUMN);
            Get<ComboBox>(_form, "cmbStepSelectorType").SelectedItem = SelectorType.XPATH;
            Get<TextBox>(_form, "txtStepSelectorValue").Text = "//td[2]";
            Get<TextBox>(_form, "txtStepValue").Text = "Serial Number";
            Click("btnAddStep");
            string[] built = Steps();

            // Empty.txt is rewritten so the test can see whether a refused overwrite left it
            // alone.
            File.WriteAllText(Path.Combine(_folder, "Empty.txt"), "# keep me\n");
            // Trimming the spaces makes this target the existing Empty.txt, which is not the file
            // the form is editing.
            name.Text = " Empty ";
            // Answering No leaves the file unchanged and raises no ScriptSaved.
            Assert.Equal(new[] { "File Exists" }, Click("btnSaveScript", "No"));
            Assert.Equal("# keep me\n", File.ReadAllText(Path.Combine(_folder, "Empty.txt")));
            Assert.Empty(saved);
            // Yes overwrites it and raises ScriptSaved once with the trimmed name.
            Assert.Equal(new[] { "File Exists", "Script Saved" }, Click("btnSaveScript", "Yes"));
            Assert.Equal(new[] { "Empty" }, saved);
            Assert.Equal(new[] { "Script Saved" }, Click("btnSaveScript")); // now the edited file: no prompt
            // Spaces inside the selector and the column name are written as %20 so each stays one
            // token; the column step gets the default timeout 20, and INPUT is written without
            // one.
            Assert.Equal(new[]
            {
                "DEFINE new_password changeme", "", "URL http://${ip}/", "LOG Navigated to device ${ip} for scraping.",
                "WAIT_VISIBLE ID main 7 CRITICAL", "INPUT XPATH //input[@name='user%20name'] ${password}",
                "GET_VALUE_CREATE_COLUMN XPATH //td[2] Serial%20Number 20",
            }, ScriptLines("Empty.txt"));
            _form.Close();

            Open("Empty.txt");
            // Reloading must list exactly the built steps, so %20 turns back into spaces on load.
            Assert.Equal(built, Steps());
        }

        [Fact]
        public void CloseTrainer_ClosesTheDialog()
        {
            Open();
            // The close button hides the trainer and reports Cancel.
            Click("btnCloseTrainer");
            Assert.False(_form.Visible);
            Assert.Equal(DialogResult.Cancel, _form.DialogResult);
        }
    }
}
