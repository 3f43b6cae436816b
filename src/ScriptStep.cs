/*
 * Holds one script step: its action, an optional selector and value, a timeout in seconds, whether
 * failure is critical, and nested conditional steps, with a one-line text form for display.
 */
#nullable enable
using System.Collections.Generic;

namespace Web_MassUpdater_Tool
{
    public class ScriptStep
    {
        public int LineNumber { get; set; }
        public ScriptActionType Action { get; set; }
        public SelectorType? Selector { get; set; } // Nullable for actions without selectors
        public string? SelectorValue { get; set; }
        public string? Value { get; set; } // Generic value, also the column name for GET_VALUE_CREATE_COLUMN
        public int TimeoutSeconds { get; set; } = 20; // Default timeout
        public bool IsCritical { get; set; } = false; // Whether step failure should stop the script/mapping
        public List<ScriptStep> ConditionalSteps { get; set; }


        /// <summary>
        /// ConditionalSteps starts as an empty list, so callers can add to or loop over it without
        /// a null check unless something assigns null later.
        /// </summary>
        public ScriptStep()
        {
            ConditionalSteps = new List<ScriptStep>();
        }

        public override string ToString()
        {
            // For this action Value is the column name, so it is shown as "AsColumn:" instead of
            // "Val:", e.g. "L5: GET_VALUE_CREATE_COLUMN ... AsColumn: Price".
            if (Action == ScriptActionType.GET_VALUE_CREATE_COLUMN)
            {
                return $"L{LineNumber}: {Action} {Selector?.ToString() ?? ""} {SelectorValue ?? ""} AsColumn: {Value ?? ""} (Timeout: {TimeoutSeconds}, Critical: {IsCritical})";
            }
            return $"L{LineNumber}: {Action} {Selector?.ToString() ?? ""} {SelectorValue ?? ""} Val: {Value ?? ""} (Timeout: {TimeoutSeconds}, Critical: {IsCritical})";
        }
    }
}
