/*
 * Base user control that keeps its own MouseDown subscriber list and declares value-change,
 * repeat-read and update-enable events, each fired only through its raise_ method. It also gives
 * derived controls two helpers: finding a combo box item's index by the ItemData of its cboItem
 * entries, and checking a decimal against a NumericUpDown's range or a combo box's index range.
 * Dispose releases the components container before handing over to UserControl.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

namespace quabeVan
{
    /// <inheritdoc />
    public class quabeVanUC : UserControl
    {
        #region "PRIVATE DECLARATIVE PART"

        /// <summary>
        /// Holds this instance's MouseDown subscribers; the event's add and remove rely on the
        /// constructor having created it.
        /// </summary>
        private EventHandlerList listEventDelegates;

        private System.ComponentModel.Container components;

        #endregion

        #region "CONSTRUCTOR"
        /// <exclude />
        public quabeVanUC()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            listEventDelegates = new EventHandlerList();
        }
        #endregion

        #region "MOUSE DOWN"
        /// <summary>
        /// One static key object shared by all instances; each instance's own list uses it to look
        /// up its MouseDown handlers by reference.
        /// </summary>
        private static Object mouseDownEventKey = new Object();

        /// <exclude />
        [Browsable(true)]
        [Category("_NXPFE"), Description("Occurs when the mouse pointer is over the control and a mouse button is pressed.")]
        public event MouseEventHandler MouseDown
        {
            // Subscribers go into listEventDelegates rather than the base Control event, so they
            // run only when raise_MouseDown is called.
            add
            {
                listEventDelegates.AddHandler(mouseDownEventKey, value);
            }
            remove
            {
                listEventDelegates.RemoveHandler(mouseDownEventKey, value);
            }
        }

        /// <exclude />
        public void raise_MouseDown(Object sender, MouseEventArgs e)
        {
            // The indexer returns the combined delegate stored under the key, or null when nobody
            // subscribed, hence the check below.
            MouseEventHandler mouseDownHandler = (MouseEventHandler)listEventDelegates[mouseDownEventKey];
            if (mouseDownHandler != null)
            {
                mouseDownHandler(sender, e);
            }
        }

        #endregion

        #region "DOCUMENT VALUE CHANGED"
        /// <exclude />
        public delegate void ValueChangeHandler(object sender, ValueChangeArgs args);

        /// <exclude />
        public event ValueChangeHandler ValueChange;

        /// <exclude />
        protected void raise_ValueChange(object sender, ValueChangeArgs args)
        {
            ValueChangeHandler ValueChangeEvent;
            // Copying the event to a local first means a handler removed between the null check
            // and the call cannot leave a null delegate to invoke.
            ValueChangeEvent = this.ValueChange;
            if (ValueChangeEvent != null)
            {
                ValueChangeEvent(sender, args);
            }
        }

        #endregion

        #region "DOCUMENT REPEAT READ ENABLED"
        /// <exclude />
        public delegate void RepeatReadEnableHandler(bool enable);

        /// <exclude />
        public event RepeatReadEnableHandler RepeatReadEnable;

        /// <exclude />
        protected void raise_RepeatReadEnable(bool enable)
        {
            RepeatReadEnableHandler RepeatReadEnableEvent;
            // Same copy-then-check pattern as raise_ValueChange.
            RepeatReadEnableEvent = this.RepeatReadEnable;
            if (RepeatReadEnableEvent != null)
            {
                RepeatReadEnableEvent(enable);
            }
        }

        #endregion

        #region "DOCUMENT UPDATE EVENT ENABLED"
        /// <exclude />
        public delegate void EvtUpdateEventEnableHandler(object sender, bool enable);

        /// <exclude />
        public event EvtUpdateEventEnableHandler EvtUpdateEventEnable;

        /// <exclude />
        protected void raise_EvtUpdateEventEnable(object sender, bool enable)
        {
            EvtUpdateEventEnableHandler EvtUpdateEventEnableEvent;
            EvtUpdateEventEnableEvent = this.EvtUpdateEventEnable;
            if (EvtUpdateEventEnableEvent != null)
            {
                EvtUpdateEventEnableEvent(sender, enable);
            }
        }

        #endregion

        #region "DISPOSE"
        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                // The finally block makes UserControl's disposal run even if disposing the
                // components container throws.
                try
                {

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {

                    base.Dispose(true);
                }
            }
            else
            {

                base.Dispose(false);
            }

        }

        #endregion

        #region "WINDOWS FORM DESIGNER GENERATED CODE"

        /// <exclude />
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //quabeVanUserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "quabeVanUserControl";
            this.Size = new System.Drawing.Size(130, 37);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region "PROTECTED METHODS"

        /// <exclude />
        protected int ItemIndexFromItemData(ComboBox ctrl, int itemData)
        {
            int i;
            Exception exc = null;
            bool identified = false;

            i = 0;
            // An empty list skips the search and the method returns -1.
            if (ctrl.Items.Count > 0)
            {
                try
                {
                    do
                    {
                        // Every item is cast to cboItem; an item of another type throws, the catch
                        // shows the message and stack trace, and -1 is returned. Example: ItemData
                        // values 10, 20, 30 searched for 20 stop the loop at i = 1, which is
                        // returned.
                        if (((cboItem)ctrl.Items[i]).ItemData == itemData)
                        {
                            identified = true;
                            break;
                        }
                        i = (i + 1);
                    } while (i < ctrl.Items.Count);
                }
                catch (Exception e)
                {
                    exc = e;
                    MessageBox.Show(exc.Message.ToString() + "\r\r" + exc.StackTrace.ToString(), this.GetType().Name + " | Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Reaching the end of the list without a match leaves identified false, which also
            // yields -1.
            if (identified) return i;
            return -1;
        }

        /// <exclude />
        protected bool CheckLimits(Control ctrl, decimal value, bool excludeEmpty)
        {
            int low = -1;
            bool isValueOk = false;

            // Controls that are neither a NumericUpDown nor recognised as a combo box fall through
            // and get false.
            if (DataGridViewNumericUpDownElements.IsNumericUpDown(ctrl))
            {
                // Both bounds are inclusive: with Minimum 0 and Maximum 100, a value of 100 passes
                // and 100.5 fails.
                isValueOk = (value >= ((NumericUpDown)ctrl).Minimum && value <= ((NumericUpDown)ctrl).Maximum);
            }
            else if (DataGridViewComboBoxElements.IsComboBox(ctrl))
            {
                // low is -1, the combo box index for no selection. With 3 items, excludeEmpty true
                // accepts 0 to 2 and false also accepts -1; a fractional value such as 1.5 passes
                // too, since only the bounds are compared.
                if (excludeEmpty == true)
                {
                    isValueOk = (value > low && value < ((ComboBox)ctrl).Items.Count); //do not use -1 !!
                }
                else
                {
                    isValueOk = (value >= low && value < ((ComboBox)ctrl).Items.Count);
                }
            }

            return isValueOk;
        }

        /// <exclude />
        protected bool CheckLimits(Control ctrl, decimal value)
        {
            // Allows -1, the no-selection index, for combo boxes.
            return CheckLimits(ctrl, value, false);
        }

        /// <summary>
        /// Tells a numeric box apart, as DataGridViewComboBoxElements does a combo box; nested here
        /// so the name does not hide the grid column's namespace from the other classes.
        /// </summary>
        private static class DataGridViewNumericUpDownElements
        {
            /// <summary>
            /// The is test also matches any subclass of NumericUpDown.
            /// </summary>
            public static bool IsNumericUpDown(Control ctrl)
            {
                return ctrl is NumericUpDown;
            }
        }

        #endregion

    }
}
