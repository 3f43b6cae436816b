/*
 * Carries a saved script's name to event handlers as read-only event data.
 */
using System;

namespace Web_MassUpdater_Tool
{
    public class ScriptSavedEventArgs : EventArgs
    {
        /// <summary>
        /// Get-only, so the name stays as the constructor set it.
        /// </summary>
        public string? SavedScriptName { get; }

        public ScriptSavedEventArgs(string scriptName)
        {
            SavedScriptName = scriptName;
        }
    }
}
