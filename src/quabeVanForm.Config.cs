/*
 * Saves and restores settings files that map object names to their values. SaveConfig walks every
 * control, tool strip item and tree node depth first and adds one element for each name not yet
 * stored. LoadConfig takes the stored elements one by one, searches the top-level controls until
 * one subtree holds that name, and sets its value. Both methods switch m_ConfigLoadMode to the
 * requested mode only for the walk and then put the caller's mode back. m_controlIsFound is shared
 * state: FindControlRecursive sets it, and LoadConfig resets it for each element.
 */
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace quabeVan
{
    public partial class quabeVanForm
    {
        /// <summary>
        /// Writes the value of every named control (ALL_CONTROL and the other modes) or of the
        /// controls tagged "AutoLoad" (AUTOLOAD_CONTROL) to fileName, keyed by control name.
        /// </summary>
        protected virtual void SaveConfig(string fileName, _tmConfigLoadMode_t tagMode, bool updateSettingsDisplay)
        {
            _tmConfigLoadMode_t previousMode = m_ConfigLoadMode;

            m_ConfigLoadMode = tagMode;
            // A new file object is created on each save, so earlier elements are dropped; when two
            // objects share a name, the first one met depth first is the one stored.
            m_configFile = new quabeVanConfigFile();
            foreach (Control c in Controls)
                SaveControlValueRecursive(c);
            m_ConfigLoadMode = previousMode;

            // The menu caption changes only when Save reports success, which is also what
            // m_configFileValid records.
            m_configFileValid = m_configFile.Save(fileName);
            if (m_configFileValid && updateSettingsDisplay)
                mnuSettings.Text = "User Preferences: " + Path.GetFileName(fileName);
        }

        /// <summary>
        /// Sets each control named in fileName to its stored value. A file that cannot be read
        /// changes nothing and leaves m_configFileValid false.
        /// </summary>
        protected virtual void LoadConfig(string fileName, _tmConfigLoadMode_t tagMode, bool updateSettingsDisplay)
        {
            quabeVanConfigFile configFile = quabeVanConfigFile.FromFile(fileName);
            _tmConfigLoadMode_t previousMode = m_ConfigLoadMode;

            m_configFileValid = (configFile != null);
            if (configFile == null)
                return;

            m_configFile = configFile;
            // The mode is switched only after the null check, so the early return for an
            // unreadable file leaves the caller's mode untouched.
            m_ConfigLoadMode = tagMode;
            foreach (DefaultConfigFileElement element in configFile)
            {
                // This is reset for every element so that the break below reacts only to a match
                // for this key; only the first top-level subtree that holds the name is set.
                m_controlIsFound = false;
                foreach (Control c in Controls)
                {
                    SetControlValueRecursive(c, element.Key, element.Value);
                    if (m_controlIsFound)
                        break;
                }
            }
            m_ConfigLoadMode = previousMode;
            // This is set only after a successful load; an unreadable file leaves the flag as it
            // was.
            m_loadConfigDone = true;

            if (updateSettingsDisplay)
                mnuSettings.Text = "User Preferences: " + Path.GetFileName(fileName);
        }

        void SetControlValueRecursive(Control ctrl, string ControlName, string Value)
        {
            object found = FindControlRecursive(ctrl, ControlName);
            if (found != null)
                SetControlValue(found, Value);
        }

        string GetControlValueRecursive(object ctrl, string ControlName)
        {
            object found = FindControlRecursive(ctrl, ControlName);
            return (found != null) ? GetControlValue(found) : null;
        }

        /// <summary>
        /// Depth-first search through controls, tool strip items and tree nodes; sets
        /// m_controlIsFound when an object of that name is found.
        /// </summary>
        private object FindControlRecursive(object ctrl, string ControlName)
        {
            // The match is exact and case-sensitive, and it applies to tool strip items and tree
            // nodes as well as to controls.
            if (GetControlName(ctrl) == ControlName)
            {
                m_controlIsFound = true;
                return ctrl;
            }
            foreach (object child in ChildrenOf(ctrl))
            {
                object found = FindControlRecursive(child, ControlName);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// ToolStrip and TreeView are tested before Control because both are controls whose items
        /// or nodes are not in Controls; testing Control first would hide them.
        /// </summary>
        private static IEnumerable ChildrenOf(object ctrl)
        {
            if (ctrl is ToolStrip)
                return ((ToolStrip)ctrl).Items;
            if (ctrl is ToolStripDropDownItem)
                return ((ToolStripDropDownItem)ctrl).DropDownItems;
            if (ctrl is TreeView)
                return ((TreeView)ctrl).Nodes;
            if (ctrl is TreeNode)
                return ((TreeNode)ctrl).Nodes;
            if (ctrl is Control)
                return ((Control)ctrl).Controls;
            // The empty array ends the recursion for leaf objects such as plain tool strip items.
            return new object[0];
        }

        private void SaveControlValueRecursive(object ctrl)
        {
            string name = GetControlName(ctrl);
            // Objects with no name, and names already stored, add nothing, but their children are
            // still visited.
            if (!string.IsNullOrEmpty(name) && m_configFile.GetElementByKey(name) == null)
            {
                string value = GetControlValue(ctrl);
                if (m_controlIsGet && value != null)
                    m_configFile.Add(new DefaultConfigFileElement(name, value));
            }
            foreach (object child in ChildrenOf(ctrl))
                SaveControlValueRecursive(child);
        }
    }
}
