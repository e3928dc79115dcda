/*
 * Wraps a single Button in the shared user-control container and maps the container's properties
 * onto it. The constructor builds the button, passes it to the base as tip control and added
 * control, and routes events through private handlers into protected virtual Raise methods that
 * fire ButtonClick and ButtonMouseDown. Text and ActionText share one backing field. ActionName,
 * SymbolName and Name each rename the button, so the last one assigned decides its name.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace quabeVan
{
	[DefaultProperty("Text")]
	[DefaultEvent("ButtonClick")]
	public class quabeVanButtonUserControl : quabeVanUserControlContainer
	{
		// Declarations
		private System.Windows.Forms.Button btnButton;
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

		public quabeVanButtonUserControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Click comes from the inner button, so clicks on the container's own area do not
			// raise ButtonClick.
			btnButton.Click += new EventHandler(OnButtonClick);
            // This is the container's own MouseDown, not the button's, so presses on the button
            // itself do not reach ButtonMouseDown.
            MouseDown += new MouseEventHandler(OnButtonMouseDown); 

			Control[] tipControl = {btnButton};
			TipControls = tipControl;
			// InitializeComponent does not put btnButton into Controls; it is handed to the base
			// here instead.
			AddControl(btnButton);

			// The LabelMinimumSize override stores 0 whatever is assigned.
			LabelMinimumSize = 0;
			SymbolUnit = "";
			SymbolText = "";
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.btnButton = new Button();
            this.btnButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnButton
            // 
            this.btnButton.AutoSize = true;
            this.btnButton.Location = new System.Drawing.Point(0, 0);
            this.btnButton.Margin = new Padding(0);
            this.btnButton.Name = "btnButton";
            this.btnButton.Size = new System.Drawing.Size(124, 31);
            this.btnButton.TabIndex = 0;
            this.btnButton.Text = "button_text";
            this.btnButton.UseVisualStyleBackColor = true;
            // 
            // quabeVanTextBoxUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "quabeVanTextBoxUserControl";
            this.Size = new System.Drawing.Size(150, 22);
            this.btnButton.ResumeLayout(false);
            this.btnButton.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion

		public override Control DedicatedControl
		{
			get { return btnButton; }
		}

		#region element overrides
		/// <summary>
		/// ButtonClick event handler
		/// </summary>
		private void OnButtonClick(object sender, EventArgs e)
		{
			RaiseButtonClick(sender, e);
		}
				
		/// <summary>
		/// MouseDown event handler
		/// </summary>
		private void OnButtonMouseDown(object sender, MouseEventArgs e)
		{
			RaiseButtonMouseDown(sender, e);
		}
		#endregion

		#region Clean up any resources used.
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
			// NullReferenceException; subclasses can override this to act before the event fires.
			if (ButtonClick != null)ButtonClick(sender, e);
		}

		protected virtual void RaiseButtonMouseDown(object sender, MouseEventArgs e)
		{
			if(ButtonMouseDown != null)ButtonMouseDown(sender, e);
		}
		#endregion

		#region element overrides
		/// <summary>
		/// Sets the button name
		/// </summary>
		[Browsable(true),DefaultValue("comboButton"), Description("Gets and sets the button name"),
		Category("_NXPFE")]
		public string ActionName
		{
			get {return this.m_actionName;}
			set 
			{
				this.m_actionName = value;
				// Example: ActionName "Save" names the button "btnSave".
				this.btnButton.Name = String.Concat("btn", value);
			}
		}
		/// <summary>
		/// Sets the button text
		/// </summary>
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
		/// Sets the button text
		/// </summary>
		[Browsable(true), DefaultValue("button_text"), Description("Gets and sets the button text"),
		Category("_NXPFE")]
		public override string Text
		{
			// Shares m_actionText with ActionText; until one is set this returns null, although
			// the button shows "button_text".
			get {return this.m_actionText;}
			set
			{
				this.m_actionText=value;
				this.btnButton.Text = String.Concat("", value);
			}
		}

		/// <summary>
		/// Sets the symbol name
		/// </summary>
		[Browsable(true), DefaultValue("textBox_name"), Description("Gets and sets the symbol name"),
		Category("_NXPFE")]
		public string SymbolName
		{
			set
			{
				base.SymbolName=value;
				this.btnButton.Name = String.Concat("btn", value);
			}
		}		
		
		/// <summary>
		/// Sets the tag object
		/// </summary>
		[Browsable(true)]
		[Description("Gets and sets the tag object"),
		Category("_NXPFE")]
		public virtual object Tag
		{
			// Declared without override, so it hides Control.Tag; code reading Tag through a
			// Control reference bypasses this property.
			get {return this.m_tag;}
			set 
			{
				this.m_tag = value;
				this.btnButton.Tag = value;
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
			get {return this.btnButton.Enabled;}
			set 
			{
				this.btnButton.Enabled = value;
				base.Enabled = value;
			}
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
		[DefaultValue("ubtn"), Description("control name"),
		Category("_NXPFE")]
		public virtual string Name
		{
			get {return base.Name;}
			set 
			{
				// Example: Name = "Ok" gives the container "UCOk" and the button "Ok"; reading
				// returns "UCOk", so assigning that back adds a second prefix.
				base.Name = "UC"+value;
				this.btnButton.Name=value;
			}
		}	

		/// <summary>
		/// Gets and sets the minimum size for alignment
		/// </summary>
		[Browsable(true),DefaultValue(""), Description("Gets and sets the minimum size for alignment"),
		Category("_NXPFE")]
		public override int LabelMinimumSize
		{
			set {base.LabelMinimumSize = 0;}
		}
		
		public override string sData
		{
			set{SymbolUnit = value;}
			get{return SymbolUnit;}
		}			
		public override string sctrlData
		{
			// Writes the button text directly, bypassing m_actionText, so Text and ActionText keep
			// their old value.
			set{btnButton.Text=value;}
			get{return btnButton.Text;}
		} 
		#endregion
	}
}
