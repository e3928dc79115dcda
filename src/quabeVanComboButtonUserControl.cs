/*
 * Combines a Button and a narrow drop-down list so that picking an item turns the button into that
 * item's action. Items are added as cboItem objects through AddItem, each carrying a label, an
 * integer data value, a tip and an enable flag. When the selection changes, the button takes the
 * item's text and enable flag before the ComboBoxSelectedIndexChanged event fires. The Selected*
 * properties read and write the current item by index, data, label or tip, and return -1 or null
 * when the list is empty or nothing is selected. Every inner event is forwarded through a private
 * handler to a protected Raise method and then to the matching public event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace quabeVan
{
	[DefaultProperty("Text")]
	[DefaultEvent("ButtonClick")]
	public class quabeVanComboButtonUserControl : quabeVanUserControl
	{
		// Declarations
		private System.Windows.Forms.Button btnButton;
		private System.Windows.Forms.ComboBox cboComboBox;
		/// <summary>
		/// Two columns: the first sizes to its content, the second is fixed at 20 pixels, matching
		/// the 20-pixel-wide combo whose drop-down opens 124 pixels wide.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.ComponentModel.Container components = null;
		// Private variables
		private string m_actionName;
		private string m_actionText;

        [Browsable(true), Description("Occurs when the control is clicked."),
        Category("_NXPFE")]
        public event EventHandler ButtonClick;
        [Browsable(true), Description("Occurs when the mouse pointer is over the control and a mouse button is pressed."),
        Category("_NXPFE")]
        public event MouseEventHandler ButtonMouseDown;

        [Browsable(true), Description("Occurs when the SelectedIndex property has changed."),
        Category("_NXPFE")]
        public event EventHandler ComboBoxSelectedIndexChanged;
        [Browsable(true), Description("Occurs when the mouse pointer is over the control and a mouse button is pressed."),
        Category("_NXPFE")]
        public event MouseEventHandler ComboBoxMouseDown;
        [Browsable(true), Description("Occurs when the drop-down portion of the ComboBox is no longer visible."),
        Category("_NXPFE")]
        public event EventHandler ComboBoxDropDownClosed;
        [Browsable(true), Description("Occurs when the drop-down portion of a ComboBox is shown."),
        Category("_NXPFE")]
        public event EventHandler ComboBoxDropDown;

        public quabeVanComboButtonUserControl()
        {
            // Default values
            m_actionName = "comboButton";
            // Set before InitializeComponent, which still gives the button the text "comboButton",
            // so ActionText reads "button_text" while the button shows "comboButton" until
            // ActionText is assigned.
            m_actionText = "button_text";
            // Required for Windows Form Designer support
            InitializeComponent();

			// Each inner event goes through a private On handler into a Raise method that fires
			// the matching public event.
			btnButton.Click += new EventHandler(OnButtonClick);
            btnButton.MouseDown += new MouseEventHandler(OnButtonMouseDown);
            cboComboBox.SelectedIndexChanged += new EventHandler(OnComboBoxSelectedIndexChanged);
            cboComboBox.MouseDown += new MouseEventHandler(OnComboBoxMouseDown);
            cboComboBox.DropDownClosed += new EventHandler(OnComboBoxDropDownClosed);
            cboComboBox.DropDown += new EventHandler(OnComboBoxDropDown);

			// Both inner controls are given to the base as tip controls.
			Control[] tipControl = {btnButton, cboComboBox};
			TipControls = tipControl;
        }

		#region Component Designer generated code
		/// <summary>
		/// Click BUTTON control inicialization.
		/// </summary>
		private void InitializeComponent()
		{
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.cboComboBox = new ComboBox();
            this.btnButton = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.cboComboBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnButton, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(150, 37);
            this.tableLayoutPanel1.TabIndex = 90;
            // 
            // cboComboBox
            // 
            this.cboComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboComboBox.DropDownWidth = 124;
            this.cboComboBox.FormattingEnabled = true;
            this.cboComboBox.Location = new System.Drawing.Point(130, 8);
            this.cboComboBox.Margin = new Padding(0);
            this.cboComboBox.Name = "cboComboBox";
            this.cboComboBox.Size = new System.Drawing.Size(20, 21);
            this.cboComboBox.TabIndex = 89;
            this.cboComboBox.Tag = "0";
            // 
            // btnButton
            // 
            this.btnButton.AutoSize = true;
            this.btnButton.Location = new System.Drawing.Point(0, 0);
            this.btnButton.Margin = new Padding(0);
            this.btnButton.Name = "btnButton";
            this.btnButton.Size = new System.Drawing.Size(124, 31);
            this.btnButton.TabIndex = 0;
            this.btnButton.Text = "comboButton";
            this.btnButton.UseVisualStyleBackColor = true;
            // 
            // quabeVanComboButtonUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "quabeVanComboButtonUserControl";
            this.Size = new System.Drawing.Size(150, 37);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Clean up any resources used.
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The try/finally runs base.Dispose even if disposing components throws; with
			// disposing false only the base cleanup runs.
			if( disposing )
			{
				try
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
			else
				base.Dispose(disposing);
		}
		#endregion

		#region Raise Event handlers (for user control inheritors)
		protected virtual void RaiseButtonClick(object sender, EventArgs e)
		{
			// Checks for subscribers first, since invoking an event with none attached throws
			// NullReferenceException.
			if (ButtonClick != null)ButtonClick(sender, e);
		}
		
		protected virtual void RaiseButtonMouseDown(object sender, MouseEventArgs e)
		{
			if(ButtonMouseDown != null)ButtonMouseDown(sender, e);
		}
		protected virtual void RaiseComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			if(ComboBoxSelectedIndexChanged != null) ComboBoxSelectedIndexChanged(sender, e);
		
		}
        protected virtual void RaiseComboBoxMouseDown(object sender, MouseEventArgs e)
        {
            if (ComboBoxMouseDown != null) ComboBoxMouseDown(sender, e);
        
        }
        protected void RaiseComboBoxDropDownClosed(object sender, EventArgs e)
        {
            if (ComboBoxDropDownClosed != null) ComboBoxDropDownClosed(sender, e);
        
        }
        protected virtual void RaiseComboBoxDropDown(object sender, EventArgs e)
        {
            if (ComboBoxDropDown != null) ComboBoxDropDown(sender, e);
        
        }
		#endregion

		#region element overridess

		private void OnButtonClick(object sender, EventArgs e)
		{RaiseButtonClick(sender, e);}
				
		private void OnButtonMouseDown(object sender, MouseEventArgs e)
		{RaiseButtonMouseDown(sender, e);}

        /// <summary>
        /// The button text is written directly, so m_actionText and ActionText keep their earlier
        /// value.
        /// </summary>
        private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            //Update the text on the button to the text selected in the combo.
            this.btnButton.Text = this.cboComboBox.Text;
            // SelectedEnable is true when nothing is selected, so clearing the selection
            // re-enables the button.
            this.btnButton.Enabled = this.SelectedEnable;
            // Raised only after the button is updated, so handlers already see the new text and
            // enabled state.
            RaiseComboBoxSelectedIndexChanged(sender, e);
        }
        private void OnComboBoxMouseDown(object sender, MouseEventArgs e)
        { RaiseComboBoxMouseDown(sender, e); }
        private void OnComboBoxDropDownClosed(object sender, EventArgs e)
        { RaiseComboBoxDropDownClosed(sender, e); }
        private void OnComboBoxDropDown(object sender, EventArgs e)
        { RaiseComboBoxDropDown(sender, e); }


		/// <summary>
		/// Gets and sets the button name
		/// </summary>
		[Browsable(true),DefaultValue("comboButton"), Description("Gets and sets the button name"),
		Category("_NXPFE")]
		public string ActionName
		{
			get {return this.m_actionName;}
			set 
			{
				this.m_actionName = value;
				// Renames both inner controls: ActionName "Print" gives "btnPrint" and "cboPrint".
				this.btnButton.Name =String.Concat("btn", value);
				this.cboComboBox.Name =String.Concat("cbo", value);
			}
		}
		[Browsable(true),DefaultValue("button_text"), Description("Gets and sets the button text"),
		Category("_NXPFE")]
		public string ActionText
		{
			get {return this.m_actionText;}
			set 
			{
				this.m_actionText = value;
				// Concat with an empty string turns null into "", so the button never receives
				// null Text.
				this.btnButton.Text = String.Concat("", value);
			}
		}
		/// <summary>
		/// Gets and sets the selected item index
		/// </summary>
		[Browsable(false), Description("Gets and sets the selected item index")]
		public int SelectedIndex
		{
			get
			{
				// Returns -1 for an empty list; otherwise the combo's own index, which is also -1
				// when items exist but none is selected.
				if (this.cboComboBox.Items.Count>0) //Check if the items index exist.
					return this.cboComboBox.SelectedIndex;
				else
					return -1;
			}
			set
			{
				// Ignored on an empty list; with items, an index outside -1 to Count-1 makes the
				// ComboBox throw ArgumentOutOfRangeException.
				if (this.cboComboBox.Items.Count>0) //Set the item to the ComboButton
					this.cboComboBox.SelectedIndex = value;
			} 
		}
		/// <summary>
		/// Gets and sets the selected item data
		/// </summary>
		[Browsable(false), Description("Gets and sets the selected item data")]
		public int	SelectedData
		{
			get
			{
				// The selected item is cast to cboItem, so the list must hold only cboItem
				// objects, as AddItem adds.
				if ( this.cboComboBox.Items.Count>0 && this.cboComboBox.SelectedItem != null) //Check if the last selected index exist.
					return ((cboItem)this.cboComboBox.SelectedItem).ItemData;
				else
					return -1;
			}
			set
			{
				int selectedItem=0;
				
				// The index found for value is applied only when CheckLimits accepts it for this
				// combo; otherwise the selection stays as it was.
				selectedItem = ItemIndexFromItemData(this.cboComboBox, value);

				if(CheckLimits(this.cboComboBox,selectedItem))
					//set the cmbElement index into the ComboBox.
					this.cboComboBox.SelectedIndex=selectedItem;
				
			}
		}
		/// <summary>
		/// Gets and sets the selected item label
		/// </summary>
		[Browsable(false), Description("Gets and sets the selected item label")]
		public string SelectedLabel
		{
			get
			{
				if ( this.cboComboBox.Items.Count>0 && this.cboComboBox.SelectedItem != null)    
					return ((cboItem)this.cboComboBox.SelectedItem).ToString();
				else
					return null;
			}
			set
			{
				// Null is ignored; items are matched by their ToString text, the first match is
				// selected, and no match leaves the selection unchanged.
				if (value != null) //Check if the item label exist.
				{
					foreach(cboItem item in cboComboBox.Items)
						if ( item.ToString() == value )
						{
							this.cboComboBox.SelectedItem = item;
							break;
						}
				}
			}
		}
		/// <summary>
		/// Gets and sets the selected item tip
		/// </summary>
		[Browsable(false), Description("Gets and sets the selected item tip")]
		public string SelectedTip
		{
			get
			{
				if ( this.cboComboBox.Items.Count>0 && this.cboComboBox.SelectedItem != null)    
					return ((cboItem)this.cboComboBox.SelectedItem).ItemTip;
				else
					return null;
			}
			set
			{
				// Changes the selected cboItem in place and does nothing when no item is selected.
				if (this.cboComboBox.SelectedItem != null)
					((cboItem)this.cboComboBox.SelectedItem).ItemTip = value;
			}
		}
		/// <summary>
		/// Gets the selected item enable
		/// </summary>
		[Browsable(false), Description("Gets the selected item enable")]
		public bool SelectedEnable
		{
			get
			{
				// Defaults to true with no selection; OnComboBoxSelectedIndexChanged uses this
				// value to enable the button.
				if ( this.cboComboBox.Items.Count>0 && this.cboComboBox.SelectedItem != null)    //Check if the items count>0
					return ((cboItem)this.cboComboBox.SelectedItem).ItemEnable;
				else
					return true;
			}
		}

		/// <summary>
		/// Add selected item to the combo.
		/// </summary>
		[Browsable(false), Description("Adds a quabeVan::cboItem(String^ ItemLabel, int ItemData, String^ ItemTip, bool ItemEnable) to the list of items for a System::Windows::Forms::ComboBox.")]
		public int AddItem (string ItemLabel, int ItemData, string ItemTip,bool ButtonEnable)
		{
			cboItem myItem;
			
			// ButtonEnable is passed to the new item; once that item is selected, SelectedEnable
			// reads ItemEnable and enables or disables the button.
			myItem = new cboItem(ItemLabel, ItemData, ItemTip, ButtonEnable);
			this.cboComboBox.Items.Add(myItem);
			// Adding does not change the selection, so the button keeps its text; the returned
			// position comes from IndexOf.
			int i=this.cboComboBox.Items.IndexOf(myItem);
			
			return i;
		}

		/// <summary>
		/// Sets the tag object
		/// </summary>
		[Browsable(true)]
		[Description("Gets and sets the tag object"), 
		Category("_NXPFE")]
		public virtual object Tag
		{
			get {return this.m_tag;}
			set 
			{
				// Overwrites the designer's "0" tag on the combo; declared without override, so it
				// hides Control.Tag.
				this.m_tag = value;
				this.btnButton.Tag = value;
				this.cboComboBox.Tag = value;
			}
		}	

		/// <summary>
		/// Allow control write access
		/// </summary>
		[Browsable(true)]
		[DefaultValue("true"), Description("Allow control write access"),
		Category("_NXPFE")]
		public override bool Enabled
		{
			// Always reports true and ignores assignments, so only the selected item's flag sets
			// whether the button is enabled.
			get {return true;}
			set{}
		}
		/// <summary>
		/// Allow control write access
		/// </summary>
		[Browsable(true)]
		[DefaultValue("false"), Description("Allow control write access"), 
		Category("_NXPFE")]
		public override bool ReadOnly
		{
			// Always false; assignments are ignored.
			get {return false;}
			set {}
		}
		
		[Browsable(true)]
		[DefaultValue("ucbobtn"), Description("control name"), 
		Category("_NXPFE")]
		public virtual string Name
		{
			get {return base.Name;}
			// Passes the value through unchanged; only ActionName renames the inner controls.
			set {base.Name =value;}
		}	
		#endregion
	}
}
