using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace quabeVan
{
	/// <summary>
	/// Wraps a single text box. Text and sData both read and write its text, and its events are
	/// forwarded as TextBoxTextChanged and TextBoxMouseDown.
	/// </summary>
	[DefaultProperty("SymbolName")]
    [DefaultEvent("TextBoxTextChanged")]
	public class quabeVanTextBoxUserControl : quabeVanUserControlContainer
	{
		#region Externals

		#region Events
		/// <summary>
		/// Occurs when the Text property has changed.
		/// </summary>
		[Category("_NXPFE")]
		[Description("Occurs when the Text property has changed.")]
		[Browsable(true)]
		public event System.EventHandler TextBoxTextChanged;

		/// <summary>
		/// Provides a mechanism for derived classes to raise this events
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void RaiseTextBoxTextChanged(object sender, EventArgs e)
		{
			if (this.TextBoxTextChanged!= null)
			{
				TextBoxTextChanged(sender, e);
			}
		}

		/// <summary>
		/// Occurs when the mouse pointer is over the control and a mouse button is pressed.
		/// </summary>
		[Category("_NXPFE")]
		[Description("Occurs when the mouse pointer is over the control and a mouse button is pressed.")]
		[Browsable(true)]
		public event System.Windows.Forms.MouseEventHandler TextBoxMouseDown;

		/// <summary>
		/// Provides a mechanism for derived classes to raise this events
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void RaiseTextBoxMouseDown(object sender, MouseEventArgs e)
		{
			if (TextBoxMouseDown != null)
			{
				TextBoxMouseDown(sender, e);
			}
		}
		#endregion
    
		#region Properties
		/// <summary>
		/// Gets the control dedicated to user input
		/// </summary>
		public override Control DedicatedControl
		{
			get
			{
				return (txtTextBox);
			}
		}

		/// <summary>
		/// Gets and sets the symbol name
		/// </summary>
		[Category("_NXPFE")]
		[DefaultValue("textBox_name")]
		[Browsable(true)]
		[Description("Gets and sets the symbol name")]
		new public string SymbolName
		{
			set
			{
				base.SymbolName = value;
				// update controls name
				txtTextBox.Name = "txt" + value;
			}
		}

		/// <summary>
		/// Gets and sets the control text
		/// </summary>
		[Browsable(false)]
		[Description("Gets and sets the control text")]
		[DefaultValue("")]
		override public string Text
		{
			get
			{
				return (txtTextBox.Text);
			}
			set
			{
				txtTextBox.Text = value;
			}
		}

		/// <summary>
		/// Gets and sets the tag object
		/// </summary>
		[Category("_NXPFE")]
		[Description("Gets and sets the tag object")]
		[Browsable(true)]
		public virtual object Tag
		{
			get
			{
				return (m_tag);
			}
			set 
			{
				// The tag is kept in m_tag and copied to the inner text box, so the getter returns
				// the same object that was set.
				m_tag = value;
				txtTextBox.Tag = value;
			}
		}

		/// <summary>
		/// Gets and sets the control enabled property
		/// </summary>
		[Category("_NXPFE")]
		[Description("Allow control write access")]
		[DefaultValue("true")]
		[Browsable(true)]
		override public bool Enabled
		{
			get
			{
				return (txtTextBox.Enabled);
			}
			set
			{
				// Enabled is read back from the inner text box, not from the container.
				txtTextBox.Enabled = value;
				base.Enabled = value;
			}
		}

		/// <summary>
		/// Gets and sets the control Access property 
		/// </summary>
		[Category("_NXPFE")]
		[Description("Allow control write access")]
		[DefaultValue("false")]
		[Browsable(true)]
		public override bool ReadOnly
		{
			get
			{
				return (txtTextBox.ReadOnly);
			}
			set
			{
				txtTextBox.ReadOnly = value;
			}
		}
		
		/// <summary>
		/// Gets and sets the name of the control
		/// </summary>
		[Category("_NXPFE")]
		[Description("control name")]
		[DefaultValue("utxb")]
		[Browsable(true)]
		new public virtual string Name
		{
			get
			{
				return (base.Name);
			}
			set
			{
				// update controls name
				base.Name = "UC" + value;
				txtTextBox.Name = value;
			}
		}    
		
		/// <summary>
		/// get or set UserControl 'Data' property
		/// </summary>
		override public string sData
		{
			get
			{
				return (txtTextBox.Text);
			}
			set
			{
				txtTextBox.Text = value;
			}
		}
		
		#region UserForm specific
		/// <summary>
		/// Gets and sets the background color
		/// </summary>
		[Category("_NXPFE")]
		[Description("backcolor")]
		[DefaultValue("System::Drawing::SystemColors::Window")]
		[Browsable(true)]
		public override System.Drawing.Color BackColor
		{
			set 
			{
				txtTextBox.BackColor = value;
			}
		}

		/// <summary>
		/// Gets and sets the foreground color
		/// </summary>
		[Category("_NXPFE")]
		[Description("forecolor")]
		[DefaultValue("System::Drawing::SystemColors::WindowText")]
		[Browsable(true)]
		public override Color ForeColor
		{
			set 
			{
				txtTextBox.ForeColor = value;
			}
		}
		#endregion
		#endregion
		#endregion


		#region Members variables
		private System.Windows.Forms.TextBox txtTextBox;
		private System.ComponentModel.Container components;
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public quabeVanTextBoxUserControl() : base()
		{
			#region Memento Design Lab
			// This call is required by the Designer.
			InitializeComponent();
	
			//Added      
			txtTextBox.TextChanged += new EventHandler(this.OnTextBoxTextChanged);
			// notify Memento Design Lab about event name passed to methods in Custom Actions
			// [valvanorEvent=TextChanged]

			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTextBoxMouseDown);
			// [valvanorEvent=MouseDown]


			#region Memento Design Object Templates
			Control[]       VisibleControlsArray = new Control[1];
			// Only the text box is listed as a tip control, because it is the only visible child.
			VisibleControlsArray[0] = this.txtTextBox ;
			// Initialize and expose 'TipControls' property
			this.TipControls = VisibleControlsArray;

			// The designer leaves the text box read-only, so ReadOnly is cleared only after
			// AddControl. Without that step the box would stay read-only.
			this.AddControl(txtTextBox);// Automatically handles position

			// set controls ReadOnly property after 'AddControl'
			this.ReadOnly = false;
			#endregion

			#endregion

		}
		#endregion


		#region Private method
		#region events
		/// <summary>
		/// The inner text box is passed on as the sender.
		/// </summary>
		private void OnTextBoxTextChanged(object sender, EventArgs e)
		{
			this.RaiseTextBoxTextChanged(sender, e);
		}

		/// <summary>
		/// This handler is attached to the container's own MouseDown, not to the text box, so the
		/// sender is the user control.
		/// </summary>
		private void OnTextBoxMouseDown(object sender, MouseEventArgs e)
		{
			RaiseTextBoxMouseDown(sender, e);
		}
		#endregion
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtTextBox = new System.Windows.Forms.TextBox();
			this.txtTextBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtTextBox
			// 
			this.txtTextBox.Location = new System.Drawing.Point(0, 0);
			this.txtTextBox.Margin = new System.Windows.Forms.Padding(0);
			this.txtTextBox.Name = "txtTextBox";
			this.txtTextBox.ReadOnly = true;
			this.txtTextBox.Size = new System.Drawing.Size(100, 20);
			this.txtTextBox.TabIndex = 87;
			this.txtTextBox.Tag = "0";
			// 
			// quabeVanTextBoxUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "quabeVanTextBoxUserControl";
			this.Size = new System.Drawing.Size(150, 22);
			this.txtTextBox.ResumeLayout(false);
			this.txtTextBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Memento Design Lab generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are disposed first, and base disposal runs in finally so it happens
			// even if that throws.
			if( disposing )
			{
				try
				{
					if (components != null)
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
			{	
				base.Dispose( disposing );
			}
		}
		#endregion
	}
}
