/*
 * Holds one current element type that starts at ComboBoxEnum and moves one step per SelectNext
 * call through Button, ComboBox, NumericUpDown, CheckBox and TextBox to Any; the Type property
 * only reads it, and Dispose follows the standard disposable pattern.
 */
using System;

namespace quabeVan
{
    class AutomationType : IDisposable
    {
        /// <summary>
        /// Only the constructor and SelectNext write this value.
        /// </summary>
        private AutomationClassElementType m_Type;

        public AutomationType()
        {
            m_Type = AutomationClassElementType.ComboBoxEnum;
        }
        private void ReleaseResources()
        {
        }
        public AutomationClassElementType Type
        {
            get
            {
                AutomationClassElementType type;
                type = m_Type;
                return type;
            }
        }
        /// <summary>
        /// Six calls from ComboBoxEnum reach Any; any further call matches no branch and leaves the
        /// type unchanged.
        /// </summary>
        public void SelectNext()
        {
            if (m_Type == AutomationClassElementType.ComboBoxEnum)
            { m_Type = AutomationClassElementType.Button; }
            else if (m_Type == AutomationClassElementType.Button)
            { m_Type = AutomationClassElementType.ComboBox; }
            else if (m_Type == AutomationClassElementType.ComboBox)
            { m_Type = AutomationClassElementType.NumericUpDown; }
            else if (m_Type == AutomationClassElementType.NumericUpDown)
            { m_Type = AutomationClassElementType.CheckBox; }
            else if (m_Type == AutomationClassElementType.CheckBox)
            { m_Type = AutomationClassElementType.TextBox; }
            else if (m_Type == AutomationClassElementType.TextBox)
            { m_Type = AutomationClassElementType.Any; }
        }
        /// <summary>
        /// Releases resources only when disposing is true, as it is from the public Dispose.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Keeps the runtime from finalizing this object after explicit disposal.
            System.GC.SuppressFinalize(this);
        }
    }
}
