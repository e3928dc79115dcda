using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentModel = System.ComponentModel;

namespace quabeVan
{
	/// <summary>
	/// Pairs a spin box with a read-only text box, and only one of them is visible at a time. Value
	/// is the scaled number shown, and Data is the raw integer behind it, related by Value = Data *
	/// A1 + A0.
	/// </summary>
	[ComponentModel.DefaultProperty("SymbolName")]
    [ComponentModel.DefaultEvent("NumericUpDownValueChanged")]
	public class quabeVanNumericUpDownUserControl : quabeVanUserControlContainer
	{
		#region Members Variables
		bool m_bRefreshLayout;
		double m_A0, m_A1;
		decimal m_minimum, m_maximum, m_increment;
		int m_decimalPlaces;
		string m_strFormat;
		System.Windows.Forms.NumericUpDown nudNumericUpDown;
		System.Windows.Forms.TextBox txtNumericUpDown;
		System.ComponentModel.Container components;
		#endregion

		#region Constructor
		/// <summary>
		/// The value is shown as Value = raw * A1 + A0, starting with A0 = 0 and A1 = 1.
		/// </summary>
		public quabeVanNumericUpDownUserControl() : base()
		{
			InitializeComponent();
			m_A0 = 0;
			m_A1 = 1;
			m_minimum = nudNumericUpDown.Minimum;
			m_maximum = nudNumericUpDown.Maximum;
			m_increment = nudNumericUpDown.Increment;
			m_decimalPlaces = 0;
			UpdateStrFormat();
			nudNumericUpDown.ValueChanged += new System.EventHandler(OnNumericUpDownValueChanged);
			nudNumericUpDown.MouseDown += new MouseEventHandler(OnNumericUpDownMouseDown);
			txtNumericUpDown.MouseDown += new MouseEventHandler(OnNumericUpDownMouseDown);
			TipControls = new Control[2] { nudNumericUpDown, txtNumericUpDown };
			AddControl(nudNumericUpDown);
			AddControl(txtNumericUpDown);
			ReadOnly = false;
			txtNumericUpDownUpdate();
		}
		#endregion

		#region Events
		/// <summary>
		/// Occurs when the Value property has changed.
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.Description("Occurs when the SelectedIndex property has changed.")]
		[ComponentModel.Browsable(true)]
		public event System.EventHandler NumericUpDownValueChanged;

		/// <summary>
		/// Provides a mechanism for derived classes to raise this events
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void RaiseNumericUpDownValueChanged(object sender, System.EventArgs e)
		{
			if (NumericUpDownValueChanged != null)
			{
				NumericUpDownValueChanged(sender, e);
			}
		}

		/// <summary>
		/// Occurs when the mouse pointer is over the control and a mouse button is pressed.
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.Description("Occurs when the mouse pointer is over the control and a mouse button is pressed.")]
		[ComponentModel.Browsable(true)]
		public event MouseEventHandler NumericUpDownMouseDown;

		/// <summary>
		/// Provides a mechanism for derived classes to raise this events
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void RaiseNumericUpDownMouseDown(object sender, MouseEventArgs e)
		{
			if (NumericUpDownMouseDown != null)
			{
				NumericUpDownMouseDown(sender, e);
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
				return (nudNumericUpDown);
			}
		}

		/// <summary>
		/// Gets and sets the symbol name
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.DefaultValue("numericUpDown_name")]
		[ComponentModel.Browsable(true)]
		[ComponentModel.Description("Gets and sets the symbol name")]
		new public string SymbolName
		{
			set
			{
				base.SymbolName = value;
				// update controls name
				nudNumericUpDown.Name = "nud" + value;
				txtNumericUpDown.Name = "txt" + value;
			}
		}

		/// <summary>
		/// Gets and sets the control enabled property
		/// </summary>
		new public bool Enabled
		{
			get
			{
				return (nudNumericUpDown.Enabled);
			}
			set
			{
				base.Enabled = value;
				nudNumericUpDown.Enabled = value;
				txtNumericUpDown.Enabled = value;
			}
		}

		/// <summary>
		/// Gets and sets the control Access property 
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.Description("Allow control write access")]
		[ComponentModel.DefaultValue("false")]
		[ComponentModel.Browsable(true)]
		public override bool ReadOnly
		{
			// ReadOnly is not stored anywhere. It is read back from which of the two controls is
			// visible.
			get
			{
				return (!nudNumericUpDown.Visible);
			}
			set
			{
				// The designer makes the text box read-only, so read-only mode hides the spin box
				// and shows the formatted text instead.
				if (value == true)
				{
					nudNumericUpDown.Visible = false;
					txtNumericUpDown.Visible = true;
				}
				else
				{
					nudNumericUpDown.Visible = true;
					txtNumericUpDown.Visible = false;
				}
			}
		}

		/// <summary>
		/// Gets and sets the data of the numeric up down
		/// </summary>
		public override int Data
		{
			// Inverse of the formula, with the result truncated toward zero by the int cast. For
			// example, A0 = 10, A1 = 0.5 and Value = 12.5 give (12.5 - 10) / 0.5 = 5.
			get
			{
				decimal rawData = 0;
				rawData = Value - new decimal(A0);
				rawData /= new decimal(A1);
				return (int)rawData;
			}
			// Applies Value = raw * A1 + A0, so raw 5 with A0 = 10 and A1 = 0.5 gives 12.5. The
			// result goes through the Value setter and is only stored if CheckLimits accepts it.
			set
			{
				decimal rawData = new decimal(A0);
				decimal coeff = new decimal(A1);
				decimal tempValue = new decimal(value);
				rawData = tempValue * coeff + rawData;
				Value = rawData;
			}
		}

		/// <summary>
		/// Gets and sets the data of the numeric up down
		/// </summary>
		public override double ctrlData
		{
			// Reads and writes the scaled value directly, without applying A0 or A1.
			get
			{
				return (double)Value;
			}
			set
			{
				// A double that is NaN or outside the decimal range throws OverflowException here.
				Value = (decimal)value;
			}
		}

		/// <summary>
		/// Gets and sets the name of the control
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.Description("control name")]
		[ComponentModel.DefaultValue("unud")]
		[ComponentModel.Browsable(true)]
		new public virtual string Name
		{
			get
			{
				return (base.Name);
			}
			set
			{
				// update controls name
				base.Name = "con" + value;
				base.Name = "UC" + value; // add UC indentifier for backward compatibility with old NXPFE projects
				nudNumericUpDown.Name = value;
				txtNumericUpDown.Name = value;
			}
		}

		/// <summary>
		/// Gets and sets the AO coefficient for affine function
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.Description("Gets and sets the AO coefficient for affine function")]
		[ComponentModel.DefaultValue("0.0")]
		[ComponentModel.Browsable(true)]
		public double A0
		{
			get
			{
				return (m_A0);
			}
			set
			{
				m_A0 = value;
			}
		}

		/// <summary>
		/// Gets and sets the A1 coefficient for affine function
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.Description("Gets and sets the A1 coefficient for affine function")]
		[ComponentModel.DefaultValue("0.0")]
		[ComponentModel.Browsable(true)]
		public double A1
		{
			get
			{
				return (m_A1);
			}
			set
			{
				m_A1 = value;
			}
		}

		/// <summary>
		/// Gets and sets the minimum allowed value for the spin box
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.Description("Gets and sets the minimum allowed value for the spin box")]
		[ComponentModel.DefaultValue(typeof(decimal), "0")]
		[ComponentModel.Browsable(true)]
		public decimal Minimum
		{
			get
			{
				return (m_minimum);
			}
			set
			{
				m_minimum = value;
				nudNumericUpDown.Minimum = value;
				// The width only depends on the bound with the larger magnitude, so it is
				// recomputed only when the new minimum becomes that bound.
				if (Math.Abs(m_maximum) < Math.Abs(m_minimum))
				{
					// recalculate control size
					UpdateCtrlSize();
				}
			}
		}

		/// <summary>
		/// Gets and sets the maximum allowed value for the spin box
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.Description("Gets and sets the maximum allowed value for the spin box")]
		[ComponentModel.DefaultValue(typeof(decimal), "100")]
		[ComponentModel.Browsable(true)]
		public decimal Maximum
		{
			get
			{
				return (m_maximum);
			}
			set
			{
				m_maximum = value;
				nudNumericUpDown.Maximum = value;
				// Mirrors the Minimum check. When both bounds have equal magnitude, no resize is
				// triggered.
				if (Math.Abs(m_maximum) > Math.Abs(m_minimum))
				{
					// recalculate control size
					UpdateCtrlSize();
				}
			}
		}

		/// <summary>
		/// Gets or sets the value to increment or decrement the spin box
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.Description("Gets or sets the value to increment or decrement the spin box")]
		[ComponentModel.DefaultValue(typeof(decimal), "1")]
		[ComponentModel.Browsable(true)]
		public decimal Increment
		{
			get
			{
				return (m_increment);
			}
			set
			{
				m_increment = value;
				nudNumericUpDown.Increment = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of decimal places to display in the spin box
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.Description("Gets or sets the number of decimal places to display in the spin box")]
		[ComponentModel.DefaultValue(0)]
		[ComponentModel.Browsable(true)]
		public int DecimalPlaces
		{
			get
			{
				return (m_decimalPlaces);
			}
			set
			{
				m_decimalPlaces = value;
				nudNumericUpDown.DecimalPlaces = value;
				// The format string follows the decimal places so that the read-only text shows
				// the same precision as the spin box.
				UpdateStrFormat();
			}
		}

		/// <summary>
		/// Gets or sets the background color in the spin box
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.Description("Gets or sets the background color in the spin box")]
		[ComponentModel.DefaultValue(0)]
		[ComponentModel.Browsable(true)]
		public Color BackgroundColor
		{
			get
			{
				return (nudNumericUpDown.BackColor);
			}
			set
			{
				nudNumericUpDown.BackColor = value;
			}
		}

		#region UserForm specific
		/// <summary>
		/// Gets and sets the value
		/// </summary>
		[ComponentModel.Browsable(false)]
		[ComponentModel.Description("Gets and sets the value")]
		public decimal Value
		{
			get
			{
				return (nudNumericUpDown.Value);
			}
			set
			{
				// A value rejected by CheckLimits is dropped, and the current value stays
				// unchanged.
				bool bRet = this.CheckLimits(nudNumericUpDown, value);
				if (bRet == true)
				{
					nudNumericUpDown.Value = value;
				}
			}
		}

		/// <summary>
		/// Gets and sets the tag object
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.Description("Gets and sets the tag object")]
		[ComponentModel.Browsable(true)]
		public virtual object Tag
		{
			get
			{
				return (m_tag);
			}
			set 
			{
				base.Tag = value;
				nudNumericUpDown.Tag = value;
			}
		}

		/// <summary>
		/// Gets and sets the background color
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.Description("backcolor")]
		[ComponentModel.DefaultValue("System::Drawing::SystemColors::Window")]
		[ComponentModel.Browsable(true)]
		public override System.Drawing.Color BackColor
		{
			set 
			{
				nudNumericUpDown.BackColor = value;
				txtNumericUpDown.BackColor = value;
			}
		}

		/// <summary>
		/// Gets and sets the foreground color
		/// </summary>
		[ComponentModel.Category("_NXPFE")]
		[ComponentModel.Description("forecolor")]
		[ComponentModel.DefaultValue("System::Drawing::SystemColors::WindowText")]
		[ComponentModel.Browsable(true)]
		public override Color ForeColor
		{
			set 
			{
				nudNumericUpDown.ForeColor = value;
			}
		}
		#endregion

		#region Toolbox dialog
		/// <summary>
		/// Update control properties using the toolbox dialog
		/// </summary>
		override public void SetProperty(string PropertyName, object PropertyValue)
		{							
			if (PropertyName == "Increment")
			{
				nudNumericUpDown.Increment = (decimal)PropertyValue;
			}
			// Hexadecimal is only applied when there are no decimal places. The text is refreshed
			// straight away so the read-only view matches the new base.
			if (PropertyName == "Hexadecimal" && m_decimalPlaces == 0)
			{
				nudNumericUpDown.Hexadecimal = (bool)PropertyValue;
				txtNumericUpDownUpdate();
			}
		}

		/// <summary>
		/// Gets control properties using the toolbox dialog
		/// </summary>
		override public void GetProperty(string PropertyName, ref object PropertyValue)
		{							
			if (PropertyName == "Increment")
			{
				PropertyValue = nudNumericUpDown.Increment;
			}
			if (PropertyName == "Hexadecimal")
			{
				PropertyValue = nudNumericUpDown.Hexadecimal;
			}
		}
		#endregion
		#endregion

		#region Public Methods
		/// <summary>
		/// Refresh control layout
		/// </summary>
		public void RefreshLayout(bool refresh)
		{
			// The flag persists, so later changes to Minimum or Maximum also resize while it is
			// true.
			m_bRefreshLayout = refresh;
			UpdateCtrlSize();
		}
    
		#endregion

		#region Private method
		/// <summary>
		/// Update text box
		/// </summary>
		private void txtNumericUpDownUpdate()
		{
			// The hex view formats the value as an unsigned 32-bit integer; a negative value shows
			// its two's complement.
			if (nudNumericUpDown.Hexadecimal == true) 
				txtNumericUpDown.Text = string.Format("{0:X}", (uint)(long) this.nudNumericUpDown.Value);
			else
				txtNumericUpDown.Text = string.Format(m_strFormat, this.nudNumericUpDown.Value);
		}

		/// <summary>
		/// Update string format
		/// </summary>
		private void UpdateStrFormat()
		{
			// With zero places the value is printed as-is. Otherwise the string grows by one '0'
			// per place, so 2 places give "{0:0.00}".
			if (m_decimalPlaces == 0) 
				m_strFormat = "{0}";
			else
			{
				m_strFormat = "{0:0."; 
				// fill format with 0 (decimal precision)
				m_strFormat = m_strFormat.PadRight( m_strFormat.Length + m_decimalPlaces, '0' );
				// adjust closing bracket
				m_strFormat = m_strFormat + "}";
			}
		}

		/// <summary>
		/// The text box is updated before the event is raised, so handlers see text that matches
		/// the new value.
		/// </summary>
		private void OnNumericUpDownValueChanged(object sender, EventArgs e)
		{
			// update textbox
			txtNumericUpDownUpdate();

			// raise event
			RaiseNumericUpDownValueChanged(sender, e);
		}

		private void OnNumericUpDownMouseDown(object sender, MouseEventArgs e)
		{
			// raise event
			RaiseNumericUpDownMouseDown(sender, e);
		}

		/// <summary>
		/// update whole control width (text box + numeric up down)
		/// </summary>
		private void UpdateCtrlSize()
		{
			double value = 0;
			int txtWidth;
			string strValue = null;

			// Sizing only runs after RefreshLayout(true). Until then, changes to the bounds leave
			// the widths alone.
			if (m_bRefreshLayout == true)
			{
				// find biggest to compute the largest string
				if (Math.Abs(m_maximum) > Math.Abs(m_minimum)) 
				{
					value = (double) m_maximum;
				}
				else
				{
					value = (double) m_minimum;
				}

				// take into account the precision
				if (m_decimalPlaces > 0)
				{
					// Multiplying by 10^places adds one digit per decimal place, which stands in
					// for the fraction digits. For example, a maximum of 100 with 2 places is
					// measured as "10000.".
					value = value * Math.Pow(10.0, m_decimalPlaces);
				}
				// convert to string
				strValue = Convert.ToString(value) + ".";

				// compute string width
				txtWidth = GetStringWidth(nudNumericUpDown, strValue) + 5 + SystemInformation.VerticalScrollBarWidth;
				// update text box width
				txtNumericUpDown.Width = txtWidth;
				// Both controls get the same width, so toggling ReadOnly does not change the
				// layout.
				nudNumericUpDown.Width = txtWidth;
			}
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.nudNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.txtNumericUpDown = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.nudNumericUpDown)).BeginInit();
			this.SuspendLayout();
			this.nudNumericUpDown.SuspendLayout();
			this.txtNumericUpDown.SuspendLayout();
			// 
			// nudNumericUpDown
			// 
			this.nudNumericUpDown.Location = new System.Drawing.Point(0, 0);
			this.nudNumericUpDown.Margin = new System.Windows.Forms.Padding(0);
			this.nudNumericUpDown.Name = "nudNumericUpDown";
			this.nudNumericUpDown.Size = new System.Drawing.Size(45, 20);
			this.nudNumericUpDown.TabIndex = 87;
			this.nudNumericUpDown.Tag = "0";
			// 
			// txtNumericUpDown
			// 
			this.txtNumericUpDown.Location = new System.Drawing.Point(0, 0);
			this.txtNumericUpDown.Margin = new System.Windows.Forms.Padding(0);
			this.txtNumericUpDown.Name = "txtNumericUpDown";
			this.txtNumericUpDown.ReadOnly = true;
			this.txtNumericUpDown.Size = new System.Drawing.Size(45, 20);
			this.txtNumericUpDown.TabIndex = 90;
			// 
			// quabeVanNumericUpDownUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "quabeVanNumericUpDownUserControl";
			this.Size = new System.Drawing.Size(150, 22);
			((System.ComponentModel.ISupportInitialize)(this.nudNumericUpDown)).EndInit();
			this.nudNumericUpDown.ResumeLayout(false);
			this.nudNumericUpDown.PerformLayout();
			this.txtNumericUpDown.ResumeLayout(false);
			this.txtNumericUpDown.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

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
	}
}
