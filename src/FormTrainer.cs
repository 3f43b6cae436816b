/*
 * Provides a Windows Forms editor that builds, reorders and saves browser automation scripts as
 * plain text, one command per line. Steps live in _trainerScriptSteps and DEFINE variables in
 * _scriptDefinedVariables. The one-argument constructor seeds a new script, while the Load handler
 * fills both collections from an existing file through LoadScriptFromFile. UpdateStepBuilderUI
 * enables the builder controls for each action, and btnAddStep_Click reads only the enabled ones
 * into a new ScriptStep. btnSaveScript_Click writes DEFINEs and then steps in the same token
 * format the loader parses, and raises ScriptSaved. A Chrome session opened through Selenium lets
 * the user inspect the target page and is quit when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text; // For StringBuilder
using System.Timers;
using System.Windows.Forms;
using SeleniumExtras.WaitHelpers;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;

namespace Web_MassUpdater_Tool
{
    /// <summary>
    /// Holds the script being edited in memory, so nothing reaches disk until Save is clicked.
    /// </summary>
    public class FormTrainer : Form
    {
        /// <summary>
        /// Folder that saved scripts go into; the file name is the script name plus ".txt".
        /// </summary>
        private string _scriptsFolderPath;
        /// <summary>
        /// Visible steps in script order; the list box index of each entry equals its index here,
        /// which Remove and Move rely on.
        /// </summary>
        private List<ScriptStep> _trainerScriptSteps = new List<ScriptStep>();
        /// <summary>
        /// DEFINE name/value pairs, kept apart from the steps and always written before them on
        /// save; a repeated name keeps its last value.
        /// </summary>
        private Dictionary<string, string> _scriptDefinedVariables = new Dictionary<string, string>(); // For DEFINE commands
        /// <summary>
        /// Browser opened for inspecting the page, or null when none is open; this form owns it and
        /// quits it.
        /// </summary>
        private IWebDriver? _trainerDriver;
        /// <summary>
        /// Full path of the file being edited, or null for a script that has never been saved; save
        /// uses it to decide whether to ask before overwriting.
        /// </summary>
        private string? _editingScriptFilePath; // To know if we are editing an existing script
        /// <summary>
        /// Container disposed in Dispose; InitializeComponent never assigns it, so it stays null in
        /// the code shown.
        /// </summary>
        private IContainer? components = null;

        // Raised after each save, for the main form to subscribe to.
        public event EventHandler<ScriptSavedEventArgs>? ScriptSaved;

        // New script or specific script to edit
        public FormTrainer(string scriptsPath)
        {
            // Must run first, because the lines below write to txtTrainerScriptName, which is only
            // created here.
            InitializeComponent();
            _scriptsFolderPath = scriptsPath;
            txtTrainerScriptName.Text = "NewScrapeScript";

            // Initialize with a default DEFINE and a typical starting sequence
            _scriptDefinedVariables.Clear();
            _trainerScriptSteps.Clear();
            // A new script starts with one DEFINE and two steps, so it can be saved even before
            // the user adds anything.
            _scriptDefinedVariables["new_password"] = "changeme"; // Example default DEFINE
            // "${ip}" is stored as literal text; the trainer itself never replaces it.
            _trainerScriptSteps.Add(new ScriptStep { Action = ScriptActionType.URL, Value = "http://${ip}/" });
            _trainerScriptSteps.Add(new ScriptStep { Action = ScriptActionType.LOG, Value = "Navigated to device ${ip} for scraping." });
        }

        /// <summary>
        /// Leaves the step list and DEFINEs empty; FormTrainer_Load fills them from this file, so
        /// the default steps of the other constructor never apply here.
        /// </summary>
        public FormTrainer(string scriptsPath, string scriptFilePathToEdit)
        {
            InitializeComponent();
            _scriptsFolderPath = scriptsPath;
            _editingScriptFilePath = scriptFilePathToEdit; // Mark that we are editing
            txtTrainerScriptName.Text = Path.GetFileNameWithoutExtension(scriptFilePathToEdit);
        }

        /// <summary>
        /// Order matters: both combo boxes are bound before the file loads, the builder state is
        /// set from the selected action, and the list box is rebuilt last so it shows any loaded
        /// steps.
        /// </summary>
        private void FormTrainer_Load(object? sender, EventArgs e)
        {
            // Populate Action Type dropdown. Exclude DEFINE and END_IF from direct builder step additions for control steps.
            cmbStepActionType.DataSource = Enum.GetValues(typeof(ScriptActionType))
                                             .Cast<ScriptActionType>()
                                             .Where(a => a != ScriptActionType.DEFINE && a != ScriptActionType.END_IF)
                                             .ToList();
            // Binds every SelectorType value, so the builder offers all selector kinds the loader
            // accepts.
            cmbStepSelectorType.DataSource = Enum.GetValues(typeof(SelectorType));

            // If editing an existing script, load its content
            if (!string.IsNullOrEmpty(_editingScriptFilePath))
            {
                // When the file is missing, LoadScriptFromFile shows an error and closes the form
                // while it is still loading.
                LoadScriptFromFile(_editingScriptFilePath);
            }

            // Set initial UI state based on selected action
            if (cmbStepActionType.Items.Count > 0)
            {
                // Falls back to the first item when binding has not selected anything yet.
                ScriptActionType currentAction = cmbStepActionType.SelectedItem != null ? (ScriptActionType)cmbStepActionType.SelectedItem : (ScriptActionType)cmbStepActionType.Items[0];
                UpdateStepBuilderUI(currentAction);
            }
            RefreshScriptStepsList(); // Refresh list after potential load
        }

        /// <summary>
        /// Parses a saved script line by line into _trainerScriptSteps and _scriptDefinedVariables.
        /// A line with an unknown command, or with a broken selector type or timeout where that
        /// case checks for it, is logged to the console and dropped. Other short or malformed lines
        /// still yield a step with only the fields that parsed.
        /// </summary>
        private void LoadScriptFromFile(string filePath)
        {
            // Nothing has been cleared yet at this point, so a missing file leaves the current
            // steps as they were.
            if (!File.Exists(filePath))
            {
                MessageBox.Show($"Script file not found: {filePath}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Cancel; // Close trainer if file not found
                this.Close();
                return;
            }

            // Both collections are rebuilt from scratch, so loading never merges with the seeded
            // defaults.
            _trainerScriptSteps.Clear();
            _scriptDefinedVariables.Clear(); // Clear and re-read DEFINEs
            string[] lines = File.ReadAllLines(filePath);

            // Use a stack to manage if/end_if nesting for correct UI representation
            Stack<List<ScriptStep>> stepListStack = new Stack<List<ScriptStep>>();
            stepListStack.Push(_trainerScriptSteps); // Start with the main script list

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                int lineNumber = i + 1;

                // Skips the header lines that save writes, since they start with "#".
                if (string.IsNullOrWhiteSpace(line) || line.StartsWith("#")) continue;

                // Only spaces separate tokens. Repeated spaces collapse, and a selector value or
                // column name is always a single token, with its spaces saved as %20 (see
                // EscapeToken). Text fields are rebuilt by joining tokens with one space, so "a   b"
                // reloads as "a b".
                string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;

                var step = new ScriptStep();
                // Upper-casing plus a case-insensitive TryParse means "click" and "CLICK" both
                // parse as the same command.
                string commandString = parts[0].ToUpperInvariant();

                try
                {
                    // An unknown first token drops the whole line.
                    if (!Enum.TryParse(commandString, true, out ScriptActionType actionType))
                    {
                        Console.WriteLine($"Trainer - L{lineNumber}: Unknown command '{commandString}'. Skipping.");
                        continue;
                    }
                    step.Action = actionType;

                    switch (actionType)
                    {
                        case ScriptActionType.DEFINE:
                            // The value is every token after the name, so "DEFINE new_password
                            // change me" stores "change me". A DEFINE with no value token is
                            // ignored, and the continue keeps it out of the step list.
                            if (parts.Length >= 3) _scriptDefinedVariables[parts[1]] = string.Join(" ", parts.Skip(2));
                            continue; // DEFINEs are handled separately, not part of the visible step list for editing

                        case ScriptActionType.URL:
                        case ScriptActionType.LOG:
                            // The rest of the line becomes the value, rejoined with single spaces,
                            // since URL and LOG text is saved unescaped.
                            if (parts.Length >= 2) step.Value = string.Join(" ", parts.Skip(1));
                            break;

                        case ScriptActionType.WAIT_MS:
                            // A non-numeric millisecond token leaves Value unset, but the step is
                            // still added.
                            if (parts.Length >= 2 && int.TryParse(parts[1], out int ms)) step.Value = ms.ToString();
                            break;

                        case ScriptActionType.VERIFY_LOGIN_FAIL_IF_VISIBLE:
                            // Expects type, selector, timeout. An unknown selector type or a bad
                            // timeout leaves that field unset but keeps the step, unlike
                            // GET_VALUE_CREATE_COLUMN below.
                            if (parts.Length >= 4) {
                                if(Enum.TryParse(parts[1], true, out SelectorType vFailSelType)) step.Selector = vFailSelType;
                                step.SelectorValue = UnescapeToken(parts[2]);
                                if(int.TryParse(parts[3], out int vFailTimeout)) step.TimeoutSeconds = vFailTimeout;
                            }
                            break;
                        case ScriptActionType.GET_VALUE_CREATE_COLUMN:
                            // Needs command, type, selector, column and timeout. An invalid type
                            // or timeout hits continue, which jumps to the next line and skips
                            // adding the step.
                            if (parts.Length >= 5)
                            {
                                if (Enum.TryParse(parts[1], true, out SelectorType typeGV))
                                    step.Selector = typeGV;
                                else { Console.WriteLine($"Trainer - L{lineNumber}: Invalid SelectorType '{parts[1]}'"); continue; }

                                step.SelectorValue = UnescapeToken(parts[2]);
                                // The column name is unescaped like the selector, so "Serial%20No"
                                // loads as "Serial No".
                                step.Value = UnescapeToken(parts[3]); // Column Name
                                if (int.TryParse(parts[4], out int timeoutGV)) step.TimeoutSeconds = timeoutGV;
                                else { Console.WriteLine($"Trainer - L{lineNumber}: Invalid Timeout '{parts[4]}'"); continue; }
                                // CRITICAL is only recognised as the sixth token, after the
                                // timeout.
                                if (parts.Length > 5 && parts[5].ToUpperInvariant() == "CRITICAL") step.IsCritical = true;
                            }
                            break;
                        // Commands with SelectorType and SelectorValue (and optional Timeout/Critical/Value)
                        case ScriptActionType.WAIT_CLICKABLE:
                        case ScriptActionType.WAIT_VISIBLE:
                        case ScriptActionType.WAIT_INVISIBLE:
                        case ScriptActionType.INPUT:
                        case ScriptActionType.CLICK:
                        case ScriptActionType.IF_VISIBLE:
                            // With fewer than three tokens the step keeps just its Action and is
                            // still added.
                            if (parts.Length >= 3)
                            {
                                if (Enum.TryParse(parts[1], true, out SelectorType type)) step.Selector = type;
                                else { Console.WriteLine($"Trainer - L{lineNumber}: Invalid SelectorType '{parts[1]}'"); continue; }

                                step.SelectorValue = UnescapeToken(parts[2]);
                                var dynamicParts = new List<string>();
                                // Index of the first token after the selector value; optional
                                // tokens are consumed from here in order.
                                int consumedParts = 3; // CMD, Type, Value

                                if (actionType == ScriptActionType.INPUT)
                                {
                                    // INPUT takes every token up to CRITICAL as its text. "INPUT
                                    // <type> #pw ${password} CRITICAL" gives Value "${password}"
                                    // and marks the step critical.
                                    for (; consumedParts < parts.Length && parts[consumedParts].ToUpperInvariant() != "CRITICAL"; consumedParts++)
                                        dynamicParts.Add(parts[consumedParts]);
                                    step.Value = string.Join(" ", dynamicParts);
                                    if (string.IsNullOrEmpty(step.Value) && dynamicParts.Count == 0) step.Value = string.Empty;
                                }
                                else if (actionType == ScriptActionType.WAIT_CLICKABLE || actionType == ScriptActionType.WAIT_VISIBLE ||
                                         actionType == ScriptActionType.WAIT_INVISIBLE || actionType == ScriptActionType.IF_VISIBLE)
                                {
                                    // The timeout is optional; when the token is missing or not a
                                    // number, it is not consumed and TimeoutSeconds keeps its
                                    // default.
                                    if (consumedParts < parts.Length && int.TryParse(parts[consumedParts], out int timeout))
                                    {
                                        step.TimeoutSeconds = timeout;
                                        consumedParts++;
                                    }
                                }

                                // IF_VISIBLE never becomes critical here, matching
                                // UpdateStepBuilderUI, which disables the checkbox for it.
                                if (actionType != ScriptActionType.IF_VISIBLE && consumedParts < parts.Length && parts[consumedParts].ToUpperInvariant() == "CRITICAL")
                                {
                                    step.IsCritical = true;
                                }
                            }
                            break;

                        case ScriptActionType.VERIFY_COMPLETE:
                            // VERIFY_COMPLETE carries no selector or value, just the optional
                            // CRITICAL flag.
                            if (parts.Length > 1 && parts[1].ToUpperInvariant() == "CRITICAL") step.IsCritical = true;
                            break;

                        // END_IF closes the current nested block
                        case ScriptActionType.END_IF:
                            // The main list at the bottom of the stack is never popped. The END_IF
                            // step is kept in the list, so saving writes it back.
                            if (stepListStack.Count > 1) stepListStack.Pop();
                            break;
                    }

                    // Steps go to whichever list is on top of the stack; an END_IF is added after
                    // the pop, into the enclosing list.
                    stepListStack.Peek().Add(step); // Add current step to the list at the top of the stack
                }
                catch (Exception exParse)
                {
                    // Any exception while parsing one line is logged, and loading continues with
                    // the next line.
                    Console.WriteLine($"Trainer - L{lineNumber}: Error parsing line '{line}'. Ex: {exParse.Message}");
                }
            }
        }


        private void cmbStepActionType_SelectedIndexChanged(object? sender, EventArgs e)
        {
            // The type pattern also skips the null SelectedItem that rebinding or clearing can
            // produce.
            if (cmbStepActionType.SelectedItem is ScriptActionType selectedAction)
            {
                UpdateStepBuilderUI(selectedAction);
            }
        }

        /// <summary>
        /// Turns the chosen action into which builder fields are active. btnAddStep_Click reads
        /// these Enabled flags to decide what to copy, so the lists here must match what the loader
        /// and the save format expect for each action.
        /// </summary>
        private void UpdateStepBuilderUI(ScriptActionType actionType)
        {
            // VERIFY_LOGIN and VERIFY_COMPLETE appear in none of these lists, so only the critical
            // checkbox can be active for them.
            bool needsSelector = actionType == ScriptActionType.CLICK || actionType == ScriptActionType.INPUT ||
                                 actionType == ScriptActionType.WAIT_CLICKABLE || actionType == ScriptActionType.WAIT_INVISIBLE ||
                                 actionType == ScriptActionType.WAIT_VISIBLE || actionType == ScriptActionType.IF_VISIBLE ||
                                 actionType == ScriptActionType.VERIFY_LOGIN_FAIL_IF_VISIBLE ||
                                 actionType == ScriptActionType.GET_VALUE_CREATE_COLUMN;

            bool needsValue = actionType == ScriptActionType.INPUT || actionType == ScriptActionType.URL ||
                              actionType == ScriptActionType.LOG || actionType == ScriptActionType.WAIT_MS ||
                              actionType == ScriptActionType.GET_VALUE_CREATE_COLUMN; // GET_VALUE_CREATE_COLUMN uses value for column name

            bool needsTimeout = actionType == ScriptActionType.WAIT_CLICKABLE || actionType == ScriptActionType.WAIT_VISIBLE ||
                                actionType == ScriptActionType.WAIT_INVISIBLE || actionType == ScriptActionType.IF_VISIBLE ||
                                actionType == ScriptActionType.VERIFY_LOGIN_FAIL_IF_VISIBLE ||
                                actionType == ScriptActionType.GET_VALUE_CREATE_COLUMN;

            // VERIFY_COMPLETE and the selector actions other than IF_VISIBLE and
            // VERIFY_LOGIN_FAIL_IF_VISIBLE keep the checkbox enabled.
            bool isCriticalEnabled = !(actionType == ScriptActionType.IF_VISIBLE ||
                                     actionType == ScriptActionType.VERIFY_LOGIN ||
                                     actionType == ScriptActionType.VERIFY_LOGIN_FAIL_IF_VISIBLE ||
                                     actionType == ScriptActionType.LOG ||
                                     actionType == ScriptActionType.URL ||
                                     actionType == ScriptActionType.WAIT_MS);


            lblStepSelectorType.Enabled = needsSelector;
            cmbStepSelectorType.Enabled = needsSelector;
            lblStepSelectorValue.Enabled = needsSelector;
            txtStepSelectorValue.Enabled = needsSelector;

            // The same text box holds the column name for GET_VALUE_CREATE_COLUMN, so only the
            // label changes.
            lblStepValue.Text = (actionType == ScriptActionType.GET_VALUE_CREATE_COLUMN) ?
                                "Column Name:" : "Value / Text / URL / ms:";
            lblStepValue.Enabled = needsValue;
            txtStepValue.Enabled = needsValue;

            // The variable buttons insert into txtStepValue, so they only appear for INPUT.
            btnInsertUsernameVar.Visible = actionType == ScriptActionType.INPUT; // Only for INPUT action
            btnInsertPasswordVar.Visible = actionType == ScriptActionType.INPUT; // Only for INPUT action

            lblStepTimeout.Enabled = needsTimeout;
            nudStepTimeout.Enabled = needsTimeout;

            chkStepIsCritical.Enabled = isCriticalEnabled;
            // Unchecking as well as disabling keeps a hidden checked state out of the next step.
            if (!isCriticalEnabled) chkStepIsCritical.Checked = false;

            // Disabled fields are cleared, so values typed for a previous action do not linger.
            if (!needsSelector) { cmbStepSelectorType.SelectedIndex = -1; txtStepSelectorValue.Clear(); }
            if (!needsValue) txtStepValue.Clear();
            // 20 matches the designer default and lies inside the 1–300 range of the control.
            if (!needsTimeout) nudStepTimeout.Value = 20;
        }

        private void btnTrainerStartNavigate_Click(object? sender, EventArgs e)
        {
            string url = txtTrainerUrl.Text;
            if (string.IsNullOrWhiteSpace(url) || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                MessageBox.Show("Please enter a valid starting URL.", "Invalid URL", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Only one browser per trainer is kept. Any exception in this block quits the
                // browser it started and leaves _trainerDriver null.
                _trainerDriver?.Quit(); _trainerDriver?.Dispose(); // Close existing if any
                // Hides the console window that the ChromeDriver service would otherwise show.
                var opts = new ChromeOptions(); var driverService = ChromeDriverService.CreateDefaultService(); driverService.HideCommandPromptWindow = true;
                _trainerDriver = new ChromeDriver(driverService, opts);
                _trainerDriver.Navigate().GoToUrl(url);
                // Only the page is opened; selectors are still typed by hand into the builder.
                MessageBox.Show("Browser opened. Use your browser's developer tools (F12) to inspect elements and find selectors. Then, fill in the step details below and click 'Add Step'.", "Browser Opened", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Quit can throw if the browser already died, so it is wrapped to make sure the
                // error message still shows.
                try { _trainerDriver?.Quit(); _trainerDriver?.Dispose(); } catch (Exception) { /* already closed */ }
                MessageBox.Show($"Error opening browser: {ex.Message}", "Browser Error", MessageBoxButtons.OK, MessageBoxIcon.Error); _trainerDriver = null;
            }
        }

        /// <summary>
        /// Inserts at the caret without replacing any selection. With Text "ab", caret 1 and
        /// "${username}" (11 characters), the result is "a${username}b" with the caret at 12.
        /// </summary>
        private void InsertTextAtCursor(TextBox targetTextBox, string textToInsert)
        {
            // Get current cursor position
            int cursorPosition = targetTextBox.SelectionStart;
            // Insert text
            targetTextBox.Text = targetTextBox.Text.Insert(cursorPosition, textToInsert);
            // Set cursor position after inserted text
            targetTextBox.SelectionStart = cursorPosition + textToInsert.Length;
            // Set focus back to the text box
            targetTextBox.Focus();
        }

        private void btnInsertUsernameVar_Click(object? sender, EventArgs e)
        {
            InsertTextAtCursor(txtStepValue, "${username}");
        }

        private void btnInsertPasswordVar_Click(object? sender, EventArgs e)
        {
            InsertTextAtCursor(txtStepValue, "${password}");
        }

        /// <summary>
        /// Builds one step from the builder fields and appends it to the end of the script.
        /// </summary>
        private void btnAddStep_Click(object? sender, EventArgs e)
        {
            if (cmbStepActionType.SelectedItem == null) { MessageBox.Show("Please select an Action Type.", "Input Missing", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            ScriptActionType actionFromGui = (ScriptActionType)cmbStepActionType.SelectedItem;
            ScriptStep newStep = new ScriptStep { Action = actionFromGui };

            // These flags come from UpdateStepBuilderUI, so a field is only read when the chosen
            // action uses it.
            bool selectorNeeded = cmbStepSelectorType.Enabled;
            bool valueNeeded = txtStepValue.Enabled;
            bool timeoutNeeded = nudStepTimeout.Enabled;

            if (selectorNeeded)
            {
                if (cmbStepSelectorType.SelectedItem == null) { MessageBox.Show("Please select a Selector Type.", "Input Missing", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
                // Whitespace-only selectors are rejected; valid ones are trimmed before storing.
                if (string.IsNullOrWhiteSpace(txtStepSelectorValue.Text)) { MessageBox.Show("Please enter a Selector Value.", "Input Missing", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
                newStep.Selector = (SelectorType)cmbStepSelectorType.SelectedItem;
                newStep.SelectorValue = txtStepSelectorValue.Text.Trim();
            }
            if (valueNeeded)
            {
                // For GET_VALUE_CREATE_COLUMN, value is the column name.
                if (actionFromGui == ScriptActionType.GET_VALUE_CREATE_COLUMN && string.IsNullOrWhiteSpace(txtStepValue.Text))
                {
                     // Only GET_VALUE_CREATE_COLUMN needs a value; INPUT, URL, LOG and WAIT_MS may
                     // be saved blank.
                     MessageBox.Show("Please enter a Column Name for GET_VALUE_CREATE_COLUMN.", "Input Missing", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
                }
                 // Unlike the selector, the value is not trimmed.
                 newStep.Value = txtStepValue.Text; // Allow empty for INPUT clear by user choice
            }
            // The control range of 1–300 bounds the cast, so the int is always in that range.
            if (timeoutNeeded) { newStep.TimeoutSeconds = (int)nudStepTimeout.Value; }
            // When the checkbox is disabled, IsCritical keeps its default.
            if (chkStepIsCritical.Enabled) { newStep.IsCritical = chkStepIsCritical.Checked; }

            // Appends, then renumbers and redraws the list, then resets the builder for the next
            // step.
            _trainerScriptSteps.Add(newStep);
            RefreshScriptStepsList();
            ClearStepBuilderInputs();
        }

        /// <summary>
        /// Rebuilds the list box from scratch and rewrites each LineNumber as its 1-based position,
        /// so numbers stay in order after add, remove or move.
        /// </summary>
        private void RefreshScriptStepsList()
        {
            lstTrainerScriptSteps.Items.Clear();
            for (int i = 0; i < _trainerScriptSteps.Count; i++)
            {
                _trainerScriptSteps[i].LineNumber = i + 1; // Update line number in object
                lstTrainerScriptSteps.Items.Add($"L{_trainerScriptSteps[i].LineNumber}: {_trainerScriptSteps[i]}");
            }
        }

        private void ClearStepBuilderInputs()
        {
            // Reset UI to a default state (e.g., the first action type)
            cmbStepSelectorType.SelectedIndex = -1;
            txtStepSelectorValue.Clear();
            txtStepValue.Clear();
            nudStepTimeout.Value = 20;
            chkStepIsCritical.Checked = false;
            // Reset ActionType to the first entry
            if (cmbStepActionType.Items.Count > 0 && cmbStepActionType.SelectedIndex != 0) cmbStepActionType.SelectedIndex = 0;
            else if (cmbStepActionType.Items.Count > 0) UpdateStepBuilderUI((ScriptActionType)cmbStepActionType.SelectedItem!);
            else cmbStepActionType.SelectedIndex = -1;
            // Focus returns to the action combo so the next step can be started at once.
            if (cmbStepActionType.SelectedItem != null) cmbStepActionType.Focus();
        }

        private void btnRemoveStep_Click(object? sender, EventArgs e)
        {
            // The list box index maps straight to _trainerScriptSteps because
            // RefreshScriptStepsList adds items in list order.
            if (lstTrainerScriptSteps.SelectedIndex != -1)
            {
                _trainerScriptSteps.RemoveAt(lstTrainerScriptSteps.SelectedIndex);
                RefreshScriptStepsList();
            }
            else { MessageBox.Show("Please select a step to remove.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Information); }
        }

        private void btnMoveStepUp_Click(object? sender, EventArgs e)
        {
            int selectedIndex = lstTrainerScriptSteps.SelectedIndex;
            // With index 2 selected, the step is removed and reinserted at 1, and the selection
            // follows it; the first row cannot move up.
            if (selectedIndex > 0)
            {
                var item = _trainerScriptSteps[selectedIndex];
                _trainerScriptSteps.RemoveAt(selectedIndex);
                _trainerScriptSteps.Insert(selectedIndex - 1, item);
                RefreshScriptStepsList();
                lstTrainerScriptSteps.SelectedIndex = selectedIndex - 1;
            }
        }

        private void btnMoveStepDown_Click(object? sender, EventArgs e)
        {
            int selectedIndex = lstTrainerScriptSteps.SelectedIndex;
            // The last row cannot move down, and -1 means nothing is selected.
            if (selectedIndex != -1 && selectedIndex < _trainerScriptSteps.Count - 1)
            {
                var item = _trainerScriptSteps[selectedIndex];
                _trainerScriptSteps.RemoveAt(selectedIndex);
                _trainerScriptSteps.Insert(selectedIndex + 1, item);
                RefreshScriptStepsList();
                lstTrainerScriptSteps.SelectedIndex = selectedIndex + 1;
            }
        }

        /// <summary>
        /// Validates the name, asks before overwriting a different existing file, then writes
        /// header comments, DEFINEs and steps in the token format LoadScriptFromFile reads.
        /// </summary>
        private void btnSaveScript_Click(object? sender, EventArgs e)
        {
            string scriptName = txtTrainerScriptName.Text.Trim();
            // The name is trimmed and must contain no character that is invalid in a file name,
            // since it becomes the file name.
            if (string.IsNullOrWhiteSpace(scriptName) || scriptName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show("Please enter a valid script name (no invalid file characters).", "Invalid Script Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtTrainerScriptName.Focus();
                return;
            }
            // A script with only DEFINEs and no steps is still allowed.
            if (!_trainerScriptSteps.Any() && !_scriptDefinedVariables.Any())
            {
                MessageBox.Show("Cannot save an empty script (no steps or DEFINE variables).", "Empty Script", MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
            }
            string filePath = Path.Combine(_scriptsFolderPath, scriptName + ".txt");
            // The comparison ignores case, so re-saving the file already being edited does not
            // prompt, but saving a new script or renaming onto another existing file does.
            if (File.Exists(filePath) && (string.IsNullOrEmpty(_editingScriptFilePath) || Path.GetFullPath(filePath).ToLowerInvariant() != Path.GetFullPath(_editingScriptFilePath).ToLowerInvariant()))
            {
                if (MessageBox.Show($"Script '{scriptName}.txt' already exists. Overwrite it?", "File Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
            }

            try
            {
                var scriptContent = new StringBuilder();
                scriptContent.AppendLine($"# Script: {scriptName}");
                // Both header lines start with "#", so the loader skips them.
                scriptContent.AppendLine($"# Generated/Edited by Script Trainer on {DateTime.Now}");
                // Add DEFINEs first
                foreach (var kvp in _scriptDefinedVariables)
                {
                    scriptContent.AppendLine($"DEFINE {kvp.Key} {kvp.Value}");
                }
                // The blank line is also skipped on load.
                if (_scriptDefinedVariables.Any() && _trainerScriptSteps.Any()) scriptContent.AppendLine(); // Blank line after DEFINEs

                foreach (var step in _trainerScriptSteps)
                {
                    string cmdStr = step.Action.ToString().ToUpperInvariant();
                    // The selector pair is written only when both parts are set, and EscapeToken
                    // keeps the value one token even if it has spaces.
                    if (step.Selector.HasValue && !string.IsNullOrWhiteSpace(step.SelectorValue))
                        cmdStr += $" {step.Selector.Value.ToString().ToUpperInvariant()} {EscapeToken(step.SelectorValue!)}";

                    // Only the column name is escaped; INPUT, URL, LOG and WAIT_MS text is written
                    // raw, because the loader rejoins those tokens.
                    if (step.Action == ScriptActionType.INPUT || step.Action == ScriptActionType.URL || step.Action == ScriptActionType.LOG || step.Action == ScriptActionType.WAIT_MS || step.Action == ScriptActionType.GET_VALUE_CREATE_COLUMN)
                        cmdStr += $" {(step.Action == ScriptActionType.GET_VALUE_CREATE_COLUMN ? EscapeToken(step.Value ?? string.Empty) : step.Value ?? string.Empty)}";

                    // The timeout is written for the same actions whose loader cases read one.
                    if (step.Action == ScriptActionType.WAIT_CLICKABLE || step.Action == ScriptActionType.WAIT_INVISIBLE ||
                        step.Action == ScriptActionType.WAIT_VISIBLE || step.Action == ScriptActionType.IF_VISIBLE ||
                        step.Action == ScriptActionType.VERIFY_LOGIN_FAIL_IF_VISIBLE ||
                        step.Action == ScriptActionType.GET_VALUE_CREATE_COLUMN)
                        cmdStr += $" {step.TimeoutSeconds}";

                    // CRITICAL always comes last, where each loader case looks for it.
                    if (step.IsCritical) cmdStr += " CRITICAL";
                    scriptContent.AppendLine(cmdStr);
                }
                // WriteAllText replaces the whole file, so an overwrite leaves nothing of the
                // previous content.
                File.WriteAllText(filePath, scriptContent.ToString());
                MessageBox.Show($"Script '{scriptName}.txt' saved successfully!", "Script Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Later saves under the same name now count as editing this file and skip the
                // overwrite prompt.
                _editingScriptFilePath = filePath; // Update edit path if it was a new save
                txtTrainerScriptName.Text = Path.GetFileNameWithoutExtension(filePath); // Update name if changed

                // Raise the event to notify the main form
                ScriptSaved?.Invoke(this, new ScriptSavedEventArgs(Path.GetFileNameWithoutExtension(filePath)));
            }
            catch (Exception ex) { MessageBox.Show($"Error saving script: {ex.Message}", "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Keeps a selector value or column name one token in the script: "%" is saved as %25 and a
        /// space as %20, and UnescapeToken reverses both.
        /// </summary>
        private static string EscapeToken(string text) => text.Replace("%", "%25").Replace(" ", "%20");

        /// <summary>
        /// Undoes EscapeToken: "a b%" is saved as "a%20b%25" and reads back as "a b%".
        /// </summary>
        private static string UnescapeToken(string token) => token.Replace("%20", " ").Replace("%25", "%");

        /// <summary>
        /// Closing this way reports Cancel, even if the script has been saved.
        /// </summary>
        private void btnCloseTrainer_Click(object? sender, EventArgs e) { this.DialogResult = DialogResult.Cancel; this.Close(); }

        private void FormTrainer_FormClosing(object? sender, FormClosingEventArgs e)
        {
            // Runs on every close path, so the browser never outlives the form.
            try { _trainerDriver?.Quit(); _trainerDriver?.Dispose(); }
            catch(Exception) { /* Ignore errors on close for browser */ }
            _trainerDriver = null;
        }

        /// <summary>
        /// Frees the component container along with the controls the base Form owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        // --- Designer-generated InitializeComponent() ---
        private Label lblTrainerUrl = null!; private TextBox txtTrainerUrl = null!; private Button btnTrainerStartNavigate = null!;
        /// <summary>
        /// The null! initialisers only quiet nullable warnings; InitializeComponent assigns every
        /// control, and both constructors call it before anything else.
        /// </summary>
        private GroupBox gbStepBuilder = null!; private Label lblStepActionType = null!; private ComboBox cmbStepActionType = null!;
        private Label lblStepSelectorType = null!; private ComboBox cmbStepSelectorType = null!; private Label lblStepSelectorValue = null!; private TextBox txtStepSelectorValue = null!;
        private Label lblStepTimeout = null!; private NumericUpDown nudStepTimeout = null!; private CheckBox chkStepIsCritical = null!;
        private Label lblStepValue = null!; private TextBox txtStepValue = null!; private Button btnAddStep = null!;
        private GroupBox gbCurrentScript = null!; private ListBox lstTrainerScriptSteps = null!;
        private Button btnRemoveStep = null!; private Button btnMoveStepUp = null!; private Button btnMoveStepDown = null!;
        private Label lblTrainerScriptName = null!; private TextBox txtTrainerScriptName = null!; private Button btnSaveScript = null!; private Button btnCloseTrainer = null!;
        private Label lblHelpText = null!; private Button btnInsertUsernameVar = null!;
        private Button btnInsertPasswordVar = null!;

        /// <summary>
        /// Builds and lays out the controls and wires every handler in this form, including Load
        /// and FormClosing. It also sets the timeout box to 1–300 with a default of 20, which the
        /// reset code relies on.
        /// </summary>
        private void InitializeComponent()
        {
            lblTrainerUrl = new System.Windows.Forms.Label();
            txtTrainerUrl = new System.Windows.Forms.TextBox();
            btnTrainerStartNavigate = new System.Windows.Forms.Button();
            gbStepBuilder = new System.Windows.Forms.GroupBox();
            btnInsertPasswordVar = new Button();
            btnInsertUsernameVar = new Button();
            lblStepValue = new System.Windows.Forms.Label();
            txtStepValue = new System.Windows.Forms.TextBox();
            chkStepIsCritical = new System.Windows.Forms.CheckBox();
            nudStepTimeout = new System.Windows.Forms.NumericUpDown();
            lblStepTimeout = new System.Windows.Forms.Label();
            txtStepSelectorValue = new System.Windows.Forms.TextBox();
            lblStepSelectorValue = new System.Windows.Forms.Label();
            cmbStepSelectorType = new System.Windows.Forms.ComboBox();
            lblStepSelectorType = new System.Windows.Forms.Label();
            cmbStepActionType = new System.Windows.Forms.ComboBox();
            lblStepActionType = new System.Windows.Forms.Label();
            btnAddStep = new System.Windows.Forms.Button();
            gbCurrentScript = new System.Windows.Forms.GroupBox();
            btnMoveStepDown = new System.Windows.Forms.Button();
            btnMoveStepUp = new System.Windows.Forms.Button();
            btnRemoveStep = new System.Windows.Forms.Button();
            lstTrainerScriptSteps = new System.Windows.Forms.ListBox();
            lblTrainerScriptName = new System.Windows.Forms.Label();
            txtTrainerScriptName = new System.Windows.Forms.TextBox();
            btnSaveScript = new System.Windows.Forms.Button();
            btnCloseTrainer = new System.Windows.Forms.Button();
            lblHelpText = new System.Windows.Forms.Label();
            gbStepBuilder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudStepTimeout).BeginInit();
            gbCurrentScript.SuspendLayout();
            SuspendLayout();
            // 
            // lblTrainerUrl
            //
            lblTrainerUrl.AutoSize = true;
            lblTrainerUrl.Location = new System.Drawing.Point(12, 15);
            lblTrainerUrl.Name = "lblTrainerUrl";
            lblTrainerUrl.Size = new System.Drawing.Size(136, 15);
            lblTrainerUrl.TabIndex = 0;
            lblTrainerUrl.Text = "Target URL for Training:";
            // 
            // txtTrainerUrl
            //
            txtTrainerUrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtTrainerUrl.Location = new System.Drawing.Point(154, 12);
            txtTrainerUrl.Name = "txtTrainerUrl";
            txtTrainerUrl.Size = new System.Drawing.Size(497, 23);
            txtTrainerUrl.TabIndex = 0;
            txtTrainerUrl.Text = "http://";
            // 
            // btnTrainerStartNavigate
            //
            btnTrainerStartNavigate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnTrainerStartNavigate.Location = new System.Drawing.Point(657, 11);
            btnTrainerStartNavigate.Name = "btnTrainerStartNavigate";
            btnTrainerStartNavigate.Size = new System.Drawing.Size(115, 25);
            btnTrainerStartNavigate.TabIndex = 1;
            btnTrainerStartNavigate.Text = "Open in Browser";
            btnTrainerStartNavigate.UseVisualStyleBackColor = true;
            btnTrainerStartNavigate.Click += new System.EventHandler(btnTrainerStartNavigate_Click);
            // 
            // gbStepBuilder
            //
            gbStepBuilder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gbStepBuilder.Controls.Add(btnInsertPasswordVar);
            gbStepBuilder.Controls.Add(btnInsertUsernameVar);
            gbStepBuilder.Controls.Add(lblStepValue);
            gbStepBuilder.Controls.Add(txtStepValue);
            gbStepBuilder.Controls.Add(chkStepIsCritical);
            gbStepBuilder.Controls.Add(nudStepTimeout);
            gbStepBuilder.Controls.Add(lblStepTimeout);
            gbStepBuilder.Controls.Add(txtStepSelectorValue);
            gbStepBuilder.Controls.Add(lblStepSelectorValue);
            gbStepBuilder.Controls.Add(cmbStepSelectorType);
            gbStepBuilder.Controls.Add(lblStepSelectorType);
            gbStepBuilder.Controls.Add(cmbStepActionType);
            gbStepBuilder.Controls.Add(lblStepActionType);
            gbStepBuilder.Controls.Add(btnAddStep);
            gbStepBuilder.Location = new System.Drawing.Point(12, 70);
            gbStepBuilder.Name = "gbStepBuilder";
            gbStepBuilder.Size = new System.Drawing.Size(760, 150);
            gbStepBuilder.TabIndex = 2;
            gbStepBuilder.TabStop = false;
            gbStepBuilder.Text = "Step Builder";
            // 
            // btnInsertPasswordVar
            //
            btnInsertPasswordVar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnInsertPasswordVar.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold);
            btnInsertPasswordVar.Location = new System.Drawing.Point(518, 113);
            btnInsertPasswordVar.Name = "btnInsertPasswordVar";
            btnInsertPasswordVar.Size = new System.Drawing.Size(80, 22);
            btnInsertPasswordVar.TabIndex = 6;
            btnInsertPasswordVar.Text = "${password}";
            btnInsertPasswordVar.UseVisualStyleBackColor = true;
            btnInsertPasswordVar.Click += new System.EventHandler(btnInsertPasswordVar_Click);
            // 
            // btnInsertUsernameVar
            //
            btnInsertUsernameVar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnInsertUsernameVar.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold);
            btnInsertUsernameVar.Location = new System.Drawing.Point(432, 113);
            btnInsertUsernameVar.Name = "btnInsertUsernameVar";
            btnInsertUsernameVar.Size = new System.Drawing.Size(80, 22);
            btnInsertUsernameVar.TabIndex = 5;
            btnInsertUsernameVar.Text = "${username}";
            btnInsertUsernameVar.UseVisualStyleBackColor = true;
            btnInsertUsernameVar.Click += new System.EventHandler(btnInsertUsernameVar_Click);
            // 
            // lblStepValue
            //
            lblStepValue.AutoSize = true;
            lblStepValue.Location = new System.Drawing.Point(10, 88);
            lblStepValue.Name = "lblStepValue";
            lblStepValue.Size = new System.Drawing.Size(116, 15);
            lblStepValue.TabIndex = 11;
            lblStepValue.Text = "Value / Text / URL / ms:";
            // 
            // txtStepValue
            //
            txtStepValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtStepValue.Location = new System.Drawing.Point(142, 85);
            txtStepValue.Name = "txtStepValue";
            txtStepValue.Size = new System.Drawing.Size(456, 23);
            txtStepValue.TabIndex = 4;
            // 
            // chkStepIsCritical
            //
            chkStepIsCritical.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkStepIsCritical.AutoSize = true;
            chkStepIsCritical.Location = new System.Drawing.Point(615, 58);
            chkStepIsCritical.Name = "chkStepIsCritical";
            chkStepIsCritical.Size = new System.Drawing.Size(72, 19);
            chkStepIsCritical.TabIndex = 3;
            chkStepIsCritical.Text = "Is Critical";
            chkStepIsCritical.UseVisualStyleBackColor = true;
            // 
            // nudStepTimeout
            //
            nudStepTimeout.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            nudStepTimeout.Location = new System.Drawing.Point(688, 25);
            nudStepTimeout.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            nudStepTimeout.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudStepTimeout.Name = "nudStepTimeout";
            nudStepTimeout.Size = new System.Drawing.Size(55, 23);
            nudStepTimeout.TabIndex = 1;
            nudStepTimeout.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // lblStepTimeout
            //
            lblStepTimeout.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblStepTimeout.AutoSize = true;
            lblStepTimeout.Location = new System.Drawing.Point(612, 28);
            lblStepTimeout.Name = "lblStepTimeout";
            lblStepTimeout.Size = new System.Drawing.Size(70, 15);
            lblStepTimeout.TabIndex = 7;
            lblStepTimeout.Text = "Timeout (s):";
            // 
            // txtStepSelectorValue
            //
            txtStepSelectorValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtStepSelectorValue.Location = new System.Drawing.Point(368, 55);
            txtStepSelectorValue.Name = "txtStepSelectorValue";
            txtStepSelectorValue.Size = new System.Drawing.Size(230, 23);
            txtStepSelectorValue.TabIndex = 2;
            // 
            // lblStepSelectorValue
            //
            lblStepSelectorValue.AutoSize = true;
            lblStepSelectorValue.Location = new System.Drawing.Point(277, 58);
            lblStepSelectorValue.Name = "lblStepSelectorValue";
            lblStepSelectorValue.Size = new System.Drawing.Size(82, 15);
            lblStepSelectorValue.TabIndex = 5;
            lblStepSelectorValue.Text = "Selector Value:";
            // 
            // cmbStepSelectorType
            //
            cmbStepSelectorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbStepSelectorType.FormattingEnabled = true;
            cmbStepSelectorType.Location = new System.Drawing.Point(142, 55);
            cmbStepSelectorType.Name = "cmbStepSelectorType";
            cmbStepSelectorType.Size = new System.Drawing.Size(120, 23);
            cmbStepSelectorType.TabIndex = 1;
            // 
            // lblStepSelectorType
            //
            lblStepSelectorType.AutoSize = true;
            lblStepSelectorType.Location = new System.Drawing.Point(10, 58);
            lblStepSelectorType.Name = "lblStepSelectorType";
            lblStepSelectorType.Size = new System.Drawing.Size(79, 15);
            lblStepSelectorType.TabIndex = 3;
            lblStepSelectorType.Text = "Selector Type:";
            // 
            // cmbStepActionType
            //
            cmbStepActionType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbStepActionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbStepActionType.FormattingEnabled = true;
            cmbStepActionType.Location = new System.Drawing.Point(142, 25);
            cmbStepActionType.Name = "cmbStepActionType";
            cmbStepActionType.Size = new System.Drawing.Size(456, 23);
            cmbStepActionType.TabIndex = 0;
            cmbStepActionType.SelectedIndexChanged += new System.EventHandler(cmbStepActionType_SelectedIndexChanged);
            // 
            // lblStepActionType
            //
            lblStepActionType.AutoSize = true;
            lblStepActionType.Location = new System.Drawing.Point(10, 28);
            lblStepActionType.Name = "lblStepActionType";
            lblStepActionType.Size = new System.Drawing.Size(72, 15);
            lblStepActionType.TabIndex = 1;
            lblStepActionType.Text = "Action Type:";
            // 
            // btnAddStep
            //
            btnAddStep.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAddStep.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            btnAddStep.Location = new System.Drawing.Point(615, 85);
            btnAddStep.Name = "btnAddStep";
            btnAddStep.Size = new System.Drawing.Size(128, 48);
            btnAddStep.TabIndex = 7;
            btnAddStep.Text = "Add Step -->";
            btnAddStep.UseVisualStyleBackColor = true;
            btnAddStep.Click += new System.EventHandler(btnAddStep_Click);
            // 
            // gbCurrentScript
            //
            gbCurrentScript.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbCurrentScript.Controls.Add(btnMoveStepDown);
            gbCurrentScript.Controls.Add(btnMoveStepUp);
            gbCurrentScript.Controls.Add(btnRemoveStep);
            gbCurrentScript.Controls.Add(lstTrainerScriptSteps);
            gbCurrentScript.Location = new System.Drawing.Point(12, 226);
            gbCurrentScript.Name = "gbCurrentScript";
            gbCurrentScript.Size = new System.Drawing.Size(760, 240);
            gbCurrentScript.TabIndex = 3;
            gbCurrentScript.TabStop = false;
            gbCurrentScript.Text = "Current Script Steps";
            // 
            // btnMoveStepDown
            //
            btnMoveStepDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnMoveStepDown.Location = new System.Drawing.Point(668, 80);
            btnMoveStepDown.Name = "btnMoveStepDown";
            btnMoveStepDown.Size = new System.Drawing.Size(75, 23);
            btnMoveStepDown.TabIndex = 3;
            btnMoveStepDown.Text = "Down v";
            btnMoveStepDown.UseVisualStyleBackColor = true;
            btnMoveStepDown.Click += new System.EventHandler(btnMoveStepDown_Click);
            // 
            // btnMoveStepUp
            //
            btnMoveStepUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnMoveStepUp.Location = new System.Drawing.Point(668, 51);
            btnMoveStepUp.Name = "btnMoveStepUp";
            btnMoveStepUp.Size = new System.Drawing.Size(75, 23);
            btnMoveStepUp.TabIndex = 2;
            btnMoveStepUp.Text = "Up ^";
            btnMoveStepUp.UseVisualStyleBackColor = true;
            btnMoveStepUp.Click += new System.EventHandler(btnMoveStepUp_Click);
            // 
            // btnRemoveStep
            //
            btnRemoveStep.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRemoveStep.Location = new System.Drawing.Point(668, 22);
            btnRemoveStep.Name = "btnRemoveStep";
            btnRemoveStep.Size = new System.Drawing.Size(75, 23);
            btnRemoveStep.TabIndex = 1;
            btnRemoveStep.Text = "Remove";
            btnRemoveStep.UseVisualStyleBackColor = true;
            btnRemoveStep.Click += new System.EventHandler(btnRemoveStep_Click);
            // 
            // lstTrainerScriptSteps
            //
            lstTrainerScriptSteps.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstTrainerScriptSteps.FormattingEnabled = true;
            lstTrainerScriptSteps.ItemHeight = 15;
            lstTrainerScriptSteps.Location = new System.Drawing.Point(10, 22);
            lstTrainerScriptSteps.Name = "lstTrainerScriptSteps";
            lstTrainerScriptSteps.Size = new System.Drawing.Size(640, 199);
            lstTrainerScriptSteps.TabIndex = 0;
            // 
            // lblTrainerScriptName
            //
            lblTrainerScriptName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblTrainerScriptName.AutoSize = true;
            lblTrainerScriptName.Location = new System.Drawing.Point(12, 484);
            lblTrainerScriptName.Name = "lblTrainerScriptName";
            lblTrainerScriptName.Size = new System.Drawing.Size(74, 15);
            lblTrainerScriptName.TabIndex = 5;
            lblTrainerScriptName.Text = "Script Name:";
            // 
            // txtTrainerScriptName
            //
            txtTrainerScriptName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtTrainerScriptName.Location = new System.Drawing.Point(92, 481);
            txtTrainerScriptName.Name = "txtTrainerScriptName";
            txtTrainerScriptName.Size = new System.Drawing.Size(461, 23);
            txtTrainerScriptName.TabIndex = 4;
            // 
            // btnSaveScript
            //
            btnSaveScript.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSaveScript.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            btnSaveScript.Location = new System.Drawing.Point(559, 478);
            btnSaveScript.Name = "btnSaveScript";
            btnSaveScript.Size = new System.Drawing.Size(100, 28);
            btnSaveScript.TabIndex = 5;
            btnSaveScript.Text = "Save Script";
            btnSaveScript.UseVisualStyleBackColor = true;
            btnSaveScript.Click += new System.EventHandler(btnSaveScript_Click);
            // 
            // btnCloseTrainer
            //
            btnCloseTrainer.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCloseTrainer.Location = new System.Drawing.Point(668, 478);
            btnCloseTrainer.Name = "btnCloseTrainer";
            btnCloseTrainer.Size = new System.Drawing.Size(100, 28);
            btnCloseTrainer.TabIndex = 6;
            btnCloseTrainer.Text = "Close Trainer";
            btnCloseTrainer.UseVisualStyleBackColor = true;
            btnCloseTrainer.Click += new System.EventHandler(btnCloseTrainer_Click);
            // 
            // lblHelpText
            //
            lblHelpText.AutoSize = true;
            lblHelpText.ForeColor = System.Drawing.SystemColors.GrayText;
            lblHelpText.Location = new System.Drawing.Point(12, 44);
            lblHelpText.Name = "lblHelpText";
            lblHelpText.Size = new System.Drawing.Size(568, 15);
            lblHelpText.TabIndex = 9;
            lblHelpText.Text = "Use browser dev tools (F12) to inspect elements and get selectors. Then, fill details below and add steps.";
            // 
            // FormTrainer
            //
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 521);
            Controls.Add(lblHelpText);
            Controls.Add(btnCloseTrainer);
            Controls.Add(btnSaveScript);
            Controls.Add(txtTrainerScriptName);
            Controls.Add(lblTrainerScriptName);
            Controls.Add(gbCurrentScript);
            Controls.Add(gbStepBuilder);
            Controls.Add(btnTrainerStartNavigate);
            Controls.Add(txtTrainerUrl);
            Controls.Add(lblTrainerUrl);
            MinimumSize = new System.Drawing.Size(800, 560);
            Name = "FormTrainer";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Script Trainer";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(FormTrainer_FormClosing);
            Load += new System.EventHandler(FormTrainer_Load);
            gbStepBuilder.ResumeLayout(false);
            gbStepBuilder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudStepTimeout).EndInit();
            gbCurrentScript.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
