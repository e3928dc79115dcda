/*
 * A composite check box that pairs a standard CheckBox with a picture-box control showing the same
 * state as an image, and switches between them through ReadOnly. When the CheckBox's checked state
 * changes, the image index is updated first and the change is then re-raised as
 * CheckBoxCheckedChanged. Mouse-down events from the CheckBox and from the picture box's label are
 * both forwarded as CheckBoxMouseDown. Enabled, Data and Checked all keep the image index in step
 * with the CheckBox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace quabeVan
{
	[DefaultEvent("CheckBoxCheckedChanged"), DefaultProperty("Checked")]
	public class quabeVanCheckBoxUserControl : quabeVanUserControlContainer
	{
		private System.Windows.Forms.CheckBox chkCheckBox;
		private quabeVanPictureBoxUserControl pibCheckBox;
		private System.ComponentModel.Container components = null;
		private string m_symbolName;
		private string m_symbolText;
		
		public quabeVanCheckBoxUserControl()
		{
			// This call is required by the Windows.Forms Designer
			InitializeComponent();

			m_symbolName = "checkBox_name";
			m_symbolText = "checkBox_text";
			
			// Only the base SymbolText is cleared here, and the hiding setter below is not called,
			// so the CheckBox keeps the text set in InitializeComponent.
			SymbolUnit = "";
			base.SymbolText = "";
			chkCheckBox.CheckedChanged += new EventHandler(OnCheckBoxCheckedChanged);
			chkCheckBox.MouseDown += new MouseEventHandler(OnCheckBoxMouseDown);
			pibCheckBox.LabelMouseDown += new MouseEventHandler(OnCheckBoxMouseDown); 
			// The tip controls are the CheckBox plus the first two tip controls of the picture
			// box, so pibCheckBox.TipControls must hold at least two entries.
			Control[] g_coDedicatedControls;
			g_coDedicatedControls = new Control[3];
			g_coDedicatedControls[0] = chkCheckBox;
			g_coDedicatedControls[1] = pibCheckBox.TipControls[0];
			g_coDedicatedControls[2] = pibCheckBox.TipControls[1];
			this.TipControls = g_coDedicatedControls;
			
			AddControl(chkCheckBox);
			AddControl(pibCheckBox);

			// Starts in editable mode, with the CheckBox shown and the picture box hidden.
			ReadOnly = false;
		}
	
		public override Control DedicatedControl
		{
			get 
			{
				return chkCheckBox;
			}
		}

		[Description("Occurs when the SelectedIndex property has changed."), Category("_NXPFE"), Browsable(true)]
		public event EventHandler CheckBoxCheckedChanged;

		protected virtual void RaiseCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			// With no subscribers the event field is null, and the call is skipped.
			if (CheckBoxCheckedChanged != null)
				CheckBoxCheckedChanged(sender, e);
		}
		
		[Description("Occurs when the mouse pointer is over the control and a mouse button is pressed."), Category("_NXPFE"), Browsable(true)]
		public event MouseEventHandler CheckBoxMouseDown;

		protected virtual void RaiseCheckBoxMouseDown(object sender, MouseEventArgs e)
		{
			if (CheckBoxMouseDown != null)
				CheckBoxMouseDown(sender, e);
		}

		#region Properties
		
		[Description("Gets and sets the symbol name"), Category("_NXPFE"), Browsable(true), DefaultValue("checkBox_name")]
		public string SymbolName
		{
			get 
			{
				return m_symbolName;
			}
			set 
			{
				m_symbolName = value;
				base.SymbolName = value;
				// The children get prefixed names, so "abc" gives "chkabc" and "pibabc".
				chkCheckBox.Name = "chk" + value;
				pibCheckBox.Name = "pib" + value;
			}
		}

		[Description("Gets and sets the symbol text"), Category("_NXPFE"), Browsable(true), DefaultValue("checkBox_text")]
		public new string SymbolText
		{
			get 
			{
				return m_symbolText;
			}
			set 
			{
				m_symbolText = value;
				chkCheckBox.Text = "" + value;
				pibCheckBox.SymbolText = "" + value ;

				// The text is measured with five underscores added as spacing, and the container
				// is made 20 pixels wider than that, so a measured width of 80 gives a CheckBox of
				// 80 and a control of 100.
				int symbolWidth = GetStringWidth(chkCheckBox, value + "_____" );
				chkCheckBox.Width = symbolWidth;
				Width = symbolWidth + 20;
			}
		}
		
		[Description("Gets and sets the checked state of the component"), Category("_NXPFE"), Browsable(true), DefaultValue(false)]
		public bool Checked
		{
			get 
			{
				return chkCheckBox.Checked;
			}
			set 
			{ 
				chkCheckBox.Checked = value; 
				// The image is set directly because CheckBox only raises CheckedChanged when the
				// value actually changes.
				UpdatePibCheckBox(value);
			}
		}
		
		[Description("Allow control write access"), Category("_NXPFE"), Browsable(true), DefaultValue("true")]
		public override bool Enabled
		{
			get 
			{
				return chkCheckBox.Enabled;
			}
			set 
			{ 
				chkCheckBox.Enabled = value;
				pibCheckBox.Enabled = value; 
				// When disabled, the image is index 2 whatever the checked state. Re-enabling
				// restores index 0 or 1 from the current state.
				if (value == false) //not enabled
				{
					pibCheckBox.ImageIndex = 2;
				} 
				else
				{
					UpdatePibCheckBox(chkCheckBox.Checked);
				}
			}
		}
		
		[Category("_NXPFE"), Browsable(false)]
		public override int Data
		{
			get 
			{
				// Unchecked maps to 0 and checked to 1. On set, any non-zero value counts as
				// checked, so -3 reads back as 1.
				return (Checked == false) ? 0 : 1;
			}
			set 
			{ 
				Checked = (value == 0) ? false : true;
			}
		}
	
		[Description("control name"), Category("_NXPFE"), Browsable(true), DefaultValue("uchk")]
		public new virtual string Name
		{
			get 
			{
				return base.Name;
			}
			set 
			{
				// The container ends up named "UC" plus the value, so "x" gives "UCx", while both
				// children take the bare value.
				base.Name = "con" + value ;
				base.Name = "UC" + value ;
				chkCheckBox.Name = value;
				pibCheckBox.Name = value;
			}
		}

		[Description("Allow control write access"), Category("_NXPFE"), Browsable(true), DefaultValue("false")]
		public override bool ReadOnly
		{
			get 
			{
				// ReadOnly is derived from the CheckBox's visibility rather than stored.
				return (chkCheckBox.Visible == false ) ? true : false ;
			}
			set 
			{ 
				if (value == true)
				{
					chkCheckBox.Visible = false;
					pibCheckBox.Visible = true;
				}
				else
				{
					chkCheckBox.Visible = true;
					pibCheckBox.Visible = false;
				}
			}
		}

		[Description("Gets and sets the minimum size for alignment"), Category("_NXPFE"), Browsable(true), DefaultValue("")]
 		public override int LabelMinimumSize
		{
			// Any assigned value is ignored, and the base always receives 0.
			set  {	base.LabelMinimumSize = 0 ;}
		}

		[Description("backcolor"), Category("_NXPFE"), Browsable(true), DefaultValue("System::Drawing::SystemColors::Window")]
		public override Color BackColor
		{
			get 
			{
				return chkCheckBox.BackColor;
			}
			// Only the CheckBox's color changes, not the container's or the picture box's.
			set { chkCheckBox.BackColor = value;}
		}

		public override bool Italic
		{
			set
			{
				if (value == true)
				{
					// Italic is ORed into the existing style. Clearing it resets the style to
					// Regular, which also drops bold or underline.
					chkCheckBox.Font = new Font(chkCheckBox.Font.Name, chkCheckBox.Font.SizeInPoints, chkCheckBox.Font.Style | FontStyle.Italic, chkCheckBox.Font.Unit, 0);
					pibCheckBox.Font = new Font(pibCheckBox.Font.Name, pibCheckBox.Font.SizeInPoints, pibCheckBox.Font.Style | FontStyle.Italic, pibCheckBox.Font.Unit, 0);
				}
				else
				{
					chkCheckBox.Font = new Font(chkCheckBox.Font.Name, chkCheckBox.Font.SizeInPoints, FontStyle.Regular, chkCheckBox.Font.Unit, 0);
					pibCheckBox.Font = new Font(pibCheckBox.Font.Name, pibCheckBox.Font.SizeInPoints, FontStyle.Regular, pibCheckBox.Font.Unit, 0);
				}
			}
		}

		#endregion
			
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
					// The finally block ensures the base is disposed even if disposing components
					// throws.
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkCheckBox = new System.Windows.Forms.CheckBox();
			this.pibCheckBox = new quabeVanPictureBoxUserControl();
			this.SuspendLayout();
			this.chkCheckBox.SuspendLayout();
			this.pibCheckBox.SuspendLayout();
			// 
			// chkCheckBox
			// 
			this.chkCheckBox.Location = new System.Drawing.Point(5, 0);
			this.chkCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.chkCheckBox.Name = "chkCheckBox";
			this.chkCheckBox.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.chkCheckBox.Size = new System.Drawing.Size(97, 17);
			this.chkCheckBox.TabIndex = 87;
			this.chkCheckBox.Tag = "0";
			this.chkCheckBox.Text = "checkBox_text";
			this.pibCheckBox.Data = 0;
			this.pibCheckBox.Enabled = true;
			this.pibCheckBox.ImageIndex = 2;
			this.pibCheckBox.Location = new System.Drawing.Point(0, 0);
			this.pibCheckBox.Name = "pibCheckBox";
			this.pibCheckBox.ReadOnly = false;
			this.pibCheckBox.sData = "";
			this.pibCheckBox.Size = new System.Drawing.Size(102, 18);
			this.pibCheckBox.SymbolText = "pibCheckBox";
			this.pibCheckBox.TabIndex = 4;
			this.pibCheckBox.Tag = "";
			this.pibCheckBox.TipLabel = "";
			// 
			// quabeVanCheckBoxUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "quabeVanCheckBoxUserControl";
			this.Size = new System.Drawing.Size(150, 22);
			this.chkCheckBox.ResumeLayout(false);
			this.chkCheckBox.PerformLayout();
			this.pibCheckBox.ResumeLayout(false);
			this.pibCheckBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
			
		}
		#endregion

		/// <summary>
		/// Index 1 means checked and 0 unchecked. Index 2 is reserved for the disabled state set by
		/// Enabled.
		/// </summary>
		private void UpdatePibCheckBox(bool bChecked)
		{
			if (bChecked == true)
			{
				pibCheckBox.ImageIndex = 1;
			}
			else
			{
				pibCheckBox.ImageIndex = 0;
			}
		}

		private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			// The image is updated before the event is raised, so handlers see a matching picture.
			UpdatePibCheckBox(chkCheckBox.Checked);
			RaiseCheckBoxCheckedChanged(sender, e);
		}

		private void OnCheckBoxMouseDown(object sender, MouseEventArgs e)
		{
			// Both CheckBox and picture-box label mouse-downs arrive here, so the sender can be
			// either child.
			RaiseCheckBoxMouseDown(sender, e);
		}
	}
}
