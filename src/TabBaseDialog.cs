/*
 * Provides reusable Windows Forms pieces: a per-path panel with a device combo box, a two-digit
 * hex address spinner, a set button and hidden read-only size fields; a small prompt form; a base
 * tool form; and a base toolbar button. The path panel suffixes its child names with the path
 * index and stores a two-element object array in their Tag. The tool form builds on quabeVanForm.
 * It exposes events that subclasses fire through protected raise methods, and it records macro
 * actions keyed by its index. It hides itself on close and cancels the close while closing is
 * disabled. The tool button carries the same index-style Tag and a tool reference.
 */
using System;
using System.Windows.Forms;
using DataGridViewNumericUpDownElements;

namespace quabeVan {
//==================================================================================================
// [quabeVanI2C]
//
//==================================================================================================
public class quabeVanI2CPath : UserControl
{
    /// <summary>
    /// These are public so the owning dialog can fill the combo box, read the address and attach
    /// handlers.
    /// </summary>
    public System.Windows.Forms.GroupBox gpbI2CHwAddressPath;
    public System.Windows.Forms.ComboBox cboI2CHwAddressPath;
    public NumericUpDownHex nudI2CHwAddressPath;
    public System.Windows.Forms.Button btnI2CHwAddressSetPath;
    private System.Windows.Forms.Label lblI2CHwAddressPath;
    private System.Windows.Forms.Label lblI2CHwAddressPath_;
    public System.Windows.Forms.TextBox txtI2CHwAddressPath;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    public System.Windows.Forms.TextBox txtSASB;
    public System.Windows.Forms.Label lblSASB;
    public System.Windows.Forms.TextBox txtDS;
    public System.Windows.Forms.Label lblDS;
    private System.ComponentModel.Container components;

    //---------------------------------------------
    // Constructor for quabeVanI2CPath objects
    //---------------------------------------------
    public quabeVanI2CPath(int pathIndex)
    {
        InitializeComponent();

        // The path index goes before the title set by InitializeComponent, so path 2 becomes "Path
        // 2 SPI Hardware".
        gpbI2CHwAddressPath.Text    = "Path " + pathIndex + " " + gpbI2CHwAddressPath.Text;

        // Manage multiple quabeVanI2CPath objects in the same dlg panel
        gpbI2CHwAddressPath.Name    = gpbI2CHwAddressPath.Name  + pathIndex;
        // The suffix gives each instance distinct child names, such as "nudI2CHwAddressPath2" for
        // path 2.
        nudI2CHwAddressPath.Name    = nudI2CHwAddressPath.Name  + pathIndex;
        // Tag layout is { marker, pathIndex }. The marker is null for the spinner and "AutoLoad"
        // for the text box, combo box and button.
        nudI2CHwAddressPath.Tag     = new object[]{ null, pathIndex };
        txtI2CHwAddressPath.Name    = txtI2CHwAddressPath.Name  + pathIndex;
        txtI2CHwAddressPath.Tag     = new object[]{ "AutoLoad", pathIndex };
        cboI2CHwAddressPath.Name    = cboI2CHwAddressPath.Name  + pathIndex;
        cboI2CHwAddressPath.Tag     = new object[]{ "AutoLoad", pathIndex };
        btnI2CHwAddressSetPath.Name = btnI2CHwAddressSetPath.Name + pathIndex;
        btnI2CHwAddressSetPath.Tag  = new object[]{ "AutoLoad", pathIndex };
    }

    //---------------------------------------------
    // Constructor for quabeVanI2CPath object
    //---------------------------------------------
    public quabeVanI2CPath()
    {
        // No suffix or Tag is applied here, so the child names stay as InitializeComponent left
        // them and Tags keep their designer values.
        InitializeComponent();
    }

    //---------------------------------------------
    // Release the designer components
    //---------------------------------------------
    protected override void Dispose(bool disposing)
    {
        // Components are released only on an explicit Dispose; the base call always runs.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The group box holds the flow panel and a hidden text box. The flow panel orders Device
    /// label, combo box, Address label, hex spinner, button, then the hidden sub-address and
    /// device-size label/box pairs. The spinner accepts 1 to 255, shown as two hex digits, and
    /// starts at 1. Layout stays suspended until every property is set.
    /// </summary>
    private void InitializeComponent()
    {
        this.gpbI2CHwAddressPath = new System.Windows.Forms.GroupBox();
        this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
        this.lblI2CHwAddressPath = new System.Windows.Forms.Label();
        this.cboI2CHwAddressPath = new System.Windows.Forms.ComboBox();
        this.lblI2CHwAddressPath_ = new System.Windows.Forms.Label();
        this.nudI2CHwAddressPath = new NumericUpDownHex();
        this.btnI2CHwAddressSetPath = new System.Windows.Forms.Button();
        this.txtI2CHwAddressPath = new System.Windows.Forms.TextBox();
        this.txtSASB = new System.Windows.Forms.TextBox();
        this.lblSASB = new System.Windows.Forms.Label();
        this.txtDS = new System.Windows.Forms.TextBox();
        this.lblDS = new System.Windows.Forms.Label();
        this.gpbI2CHwAddressPath.SuspendLayout();
        this.flowLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudI2CHwAddressPath)).BeginInit();
        this.SuspendLayout();
        //
        // gpbI2CHwAddressPath
        //
        this.gpbI2CHwAddressPath.AutoSize = true;
        this.gpbI2CHwAddressPath.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.gpbI2CHwAddressPath.Controls.Add(this.flowLayoutPanel1);
        this.gpbI2CHwAddressPath.Controls.Add(this.txtI2CHwAddressPath);
        this.gpbI2CHwAddressPath.Location = new System.Drawing.Point(3, 3);
        this.gpbI2CHwAddressPath.Name = "gpbI2CHwAddressPath";
        this.gpbI2CHwAddressPath.Padding = new System.Windows.Forms.Padding(8, 3, 8, 0);
        this.gpbI2CHwAddressPath.Size = new System.Drawing.Size(435, 57);
        this.gpbI2CHwAddressPath.TabIndex = 3;
        this.gpbI2CHwAddressPath.TabStop = false;
        this.gpbI2CHwAddressPath.Text = "SPI Hardware";
        //
        // flowLayoutPanel1
        //
        this.flowLayoutPanel1.AutoSize = true;
        this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.flowLayoutPanel1.Controls.Add(this.lblI2CHwAddressPath);
        this.flowLayoutPanel1.Controls.Add(this.cboI2CHwAddressPath);
        this.flowLayoutPanel1.Controls.Add(this.lblI2CHwAddressPath_);
        this.flowLayoutPanel1.Controls.Add(this.nudI2CHwAddressPath);
        this.flowLayoutPanel1.Controls.Add(this.btnI2CHwAddressSetPath);
        this.flowLayoutPanel1.Controls.Add(this.lblSASB);
        this.flowLayoutPanel1.Controls.Add(this.txtSASB);
        this.flowLayoutPanel1.Controls.Add(this.lblDS);
        this.flowLayoutPanel1.Controls.Add(this.txtDS);
        this.flowLayoutPanel1.Location = new System.Drawing.Point(6, 16);
        this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
        this.flowLayoutPanel1.Name = "flowLayoutPanel1";
        this.flowLayoutPanel1.Size = new System.Drawing.Size(418, 28);
        this.flowLayoutPanel1.TabIndex = 6;
        //
        // lblI2CHwAddressPath
        //
        this.lblI2CHwAddressPath.AutoSize = true;
        this.lblI2CHwAddressPath.Location = new System.Drawing.Point(3, 0);
        this.lblI2CHwAddressPath.Name = "lblI2CHwAddressPath";
        this.lblI2CHwAddressPath.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
        this.lblI2CHwAddressPath.Size = new System.Drawing.Size(41, 19);
        this.lblI2CHwAddressPath.TabIndex = 4;
        this.lblI2CHwAddressPath.Text = "Device";
        //
        // cboI2CHwAddressPath
        //
        this.cboI2CHwAddressPath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboI2CHwAddressPath.FormattingEnabled = true;
        this.cboI2CHwAddressPath.Location = new System.Drawing.Point(50, 2);
        this.cboI2CHwAddressPath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
        this.cboI2CHwAddressPath.Name = "cboI2CHwAddressPath";
        this.cboI2CHwAddressPath.Size = new System.Drawing.Size(164, 21);
        this.cboI2CHwAddressPath.TabIndex = 0;
        //
        // lblI2CHwAddressPath_
        //
        this.lblI2CHwAddressPath_.AutoSize = true;
        this.lblI2CHwAddressPath_.Location = new System.Drawing.Point(220, 0);
        this.lblI2CHwAddressPath_.Name = "lblI2CHwAddressPath_";
        this.lblI2CHwAddressPath_.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
        this.lblI2CHwAddressPath_.Size = new System.Drawing.Size(45, 19);
        this.lblI2CHwAddressPath_.TabIndex = 3;
        this.lblI2CHwAddressPath_.Text = "Address";
        //
        // nudI2CHwAddressPath
        //
        this.nudI2CHwAddressPath.Hexadecimal = true;
        this.nudI2CHwAddressPath.HexadecimalFormat = "{0:X2}";
        this.nudI2CHwAddressPath.Location = new System.Drawing.Point(271, 3);
        this.nudI2CHwAddressPath.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
        this.nudI2CHwAddressPath.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.nudI2CHwAddressPath.Name = "nudI2CHwAddressPath";
        this.nudI2CHwAddressPath.Size = new System.Drawing.Size(63, 20);
        this.nudI2CHwAddressPath.TabIndex = 2;
        this.nudI2CHwAddressPath.Tag = "";
        this.nudI2CHwAddressPath.Value = new decimal(new int[] { 1, 0, 0, 0 });
        //
        // btnI2CHwAddressSetPath
        //
        this.btnI2CHwAddressSetPath.Location = new System.Drawing.Point(340, 2);
        this.btnI2CHwAddressSetPath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
        this.btnI2CHwAddressSetPath.Name = "btnI2CHwAddressSetPath";
        this.btnI2CHwAddressSetPath.Size = new System.Drawing.Size(75, 23);
        this.btnI2CHwAddressSetPath.TabIndex = 1;
        this.btnI2CHwAddressSetPath.Text = "Set @";
        this.btnI2CHwAddressSetPath.UseVisualStyleBackColor = true;
        //
        // txtI2CHwAddressPath
        //
        this.txtI2CHwAddressPath.Location = new System.Drawing.Point(273, 21);
        this.txtI2CHwAddressPath.Name = "txtI2CHwAddressPath";
        this.txtI2CHwAddressPath.Size = new System.Drawing.Size(63, 20);
        this.txtI2CHwAddressPath.TabIndex = 5;
        this.txtI2CHwAddressPath.Visible = false;
        //
        // txtSASB
        //
        this.txtSASB.Size = new System.Drawing.Size(50, 20);
        this.txtSASB.ReadOnly = true;
        this.txtSASB.Visible = false;
        //
        // lblSASB
        //
        this.lblSASB.Text = "Sub address size in byte ";
        this.lblSASB.AutoSize = true;
        this.lblSASB.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
        this.lblSASB.Visible = false;
        //
        // txtDS
        //
        this.txtDS.Size = new System.Drawing.Size(50, 20);
        this.txtDS.ReadOnly = true;
        this.txtDS.Visible = false;
        //
        // lblDS
        //
        this.lblDS.Text = "Device size ";
        this.lblDS.AutoSize = true;
        this.lblDS.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
        this.lblDS.Visible = false;
        //
        // quabeVanI2CPath
        //
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.gpbI2CHwAddressPath);
        this.Name = "quabeVanI2CPath";
        this.Size = new System.Drawing.Size(441, 63);
        this.gpbI2CHwAddressPath.ResumeLayout(false);
        this.gpbI2CHwAddressPath.PerformLayout();
        this.flowLayoutPanel1.ResumeLayout(false);
        this.flowLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudI2CHwAddressPath)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    //---------------------------------------------
    // Set the panel size to a width and height
    //---------------------------------------------
    public void setPanelSize(int width, int height)
    {
        System.Drawing.Size size;

        size = new System.Drawing.Size(width,height);
        // Only the flow panel is resized, not the group box or the control. While the panel's
        // AutoSize is on, WinForms sizes it to its content, so call panelAutosize(false) first for
        // a fixed size to hold.
        flowLayoutPanel1.Size = size;
    }
    
    //------------------------------------------------------------
    // Enable or disable autosize capability for the ling panel
    //------------------------------------------------------------
    public void panelAutosize(bool autosize)
    {
        // This sets the same flow panel that setPanelSize resizes.
        flowLayoutPanel1.AutoSize = autosize;
    }
}

//==================================================================================================
// [quabeVanToolPromptDialog]
//
//==================================================================================================
public class quabeVanPromptDialog : System.Windows.Forms.Form
{
    private System.Windows.Forms.Label lblPrompt;
    private System.Windows.Forms.Button btnPrompt;
    private System.Windows.Forms.TextBox txbPrompt;

    //---------------------------------------------
    // Constructor for Prompt dialog form
    //---------------------------------------------
    public quabeVanPromptDialog(string title, string prompt)
    {
        // InitializeComponent runs first so the label exists before the prompt text is assigned.
        InitializeComponent();

        this.Text = title;
        lblPrompt.Text = prompt;
    }

    private void InitializeComponent()
    {
        this.lblPrompt = new System.Windows.Forms.Label();
        this.btnPrompt = new System.Windows.Forms.Button();
        this.txbPrompt = new System.Windows.Forms.TextBox();
        this.SuspendLayout();
        //
        // lblPrompt
        //
        this.lblPrompt.AutoSize = true;
        this.lblPrompt.Location = new System.Drawing.Point(12, 9);
        this.lblPrompt.Name = "lblPrompt";
        this.lblPrompt.Size = new System.Drawing.Size(35, 13);
        this.lblPrompt.TabIndex = 0;
        this.lblPrompt.Text = "label1";
        //
        // btnPrompt
        //
        this.btnPrompt.Location = new System.Drawing.Point(138, 51);
        this.btnPrompt.Name = "btnPrompt";
        this.btnPrompt.Size = new System.Drawing.Size(75, 23);
        this.btnPrompt.TabIndex = 1;
        this.btnPrompt.Text = "Ok";
        this.btnPrompt.UseVisualStyleBackColor = true;
        this.btnPrompt.Click += new System.EventHandler(this.btnPrompt_Click);
        //
        // txbPrompt
        //
        this.txbPrompt.Location = new System.Drawing.Point(12, 25);
        this.txbPrompt.Name = "txbPrompt";
        this.txbPrompt.Size = new System.Drawing.Size(201, 20);
        this.txbPrompt.TabIndex = 2;
        //
        // quabeVanPromptDialog
        //
        this.ClientSize = new System.Drawing.Size(225, 85);
        this.Controls.Add(this.txbPrompt);
        this.Controls.Add(this.btnPrompt);
        this.Controls.Add(this.lblPrompt);
        this.Name = "quabeVanPromptDialog";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    //---------------------------------------------
    // Prompt Dialog event handler
    //---------------------------------------------
    private void btnPrompt_Click(object sender, EventArgs e)
    {
        // The form is hidden, not closed or disposed, so GetResult can still read the text box
        // after it disappears.
        this.Hide();
    }

    //---------------------------------------------
    // Set default result: Prompt dialog function
    //---------------------------------------------
    public void SetDefaultResult(string defaultResult)
    {
        // This prefills the text box; without it GetResult returns an empty string unless the user
        // types.
        txbPrompt.Text = defaultResult;
    }

    //------------------------------------------------
    // Get displayed prompt: Prompt dialog function
    //------------------------------------------------
    public string GetPrompt()
    {
        string promptDisplayed = lblPrompt.Text;

        return promptDisplayed;
    }
    //------------------------------------------------
    // Get result: Prompt dialog function
    //------------------------------------------------
    public string GetResult()
    {
        // This returns whatever the text box holds when called, edited or not.
        string resultPrompt = txbPrompt.Text;

        return resultPrompt;
    }
}

//==================================================================================================
// [quabeVanTool]
// This class is the base class of all the tool classes in the slider
//==================================================================================================
public class quabeVanTool : quabeVanForm
{
    //---------------------------------------------
    // Control events
    //---------------------------------------------
    public       delegate void SystemEventHandler(object sender, quabeVanEventArgs e);
    /// <summary>
    /// Each public event has a protected raise method that subclasses call. Raising with no
    /// subscribers does nothing.
    /// </summary>
    public event SystemEventHandler WriteI2CDeviceEvent;
    protected    void raise_WriteI2CDeviceEvent(object sender, quabeVanEventArgs e)
                 {
                     // Copying the delegate to a local before the null check means a handler
                     // removed between the check and the call cannot cause a null invocation.
                     SystemEventHandler evnt = WriteI2CDeviceEvent;

                     if (evnt != null)
                     {
                         evnt(sender, e);
                     }
                 } 
    /// <summary>
    /// This follows the same pattern as the write event, as do the four events below.
    /// </summary>
    public event SystemEventHandler ReadI2CDeviceEvent;
    protected    void raise_ReadI2CDeviceEvent(object sender, quabeVanEventArgs e)
                 {
                     SystemEventHandler evnt = ReadI2CDeviceEvent;

                     if (evnt != null)
                     {
                         evnt(sender, e);
                     }
                 } 
    /// <summary>
    /// Raised the same way; the tool passes the sender and arguments through unchanged.
    /// </summary>
    public event SystemEventHandler ShowI2CPropertiesEvent;
    protected    void raise_ShowI2CPropertiesEvent(object sender, quabeVanEventArgs e)
                 {
                     SystemEventHandler evnt = ShowI2CPropertiesEvent;

                     if (evnt != null)
                     {
                         evnt(sender, e);
                     }
                 } 
    public event SystemEventHandler OpenConsoleEvent;
    protected    void raise_OpenConsoleEvent(object sender, quabeVanEventArgs e)
                 {
                     SystemEventHandler evnt = OpenConsoleEvent;

                     if (evnt != null)
                     {
                         evnt(sender, e);
                     }
                 } 
    public event SystemEventHandler CloseSystemEvent;
    protected    void raise_CloseSystemEvent(object sender, quabeVanEventArgs e)
                 {
                     SystemEventHandler evnt = CloseSystemEvent;

                     if (evnt != null)
                     {
                         evnt(sender, e);
                     }
                 } 
    /// <summary>
    /// Raised the same way; handlers receive the same quabeVanEventArgs instance the caller built.
    /// </summary>
    public event SystemEventHandler GetApplicationVersionEvent;
    protected    void raise_GetApplicationVersionEvent(object sender, quabeVanEventArgs e)
                 {
                     SystemEventHandler evnt = GetApplicationVersionEvent;

                     if (evnt != null)
                     {
                         evnt(sender, e);
                     }
                 } 

    //---------------------------------------------
    // Variable for access outside the dialog class
    //---------------------------------------------
    protected int index; // tool index for dev lib

    /// <summary>
    /// The designer container is disposed in Dispose when not null.
    /// </summary>
    private System.ComponentModel.IContainer components;

    //---------------------------------------------
    // Constructor
    //---------------------------------------------
    public quabeVanTool(int index, string appPath, int appMode) : base(appPath, appMode)
    {
        // The index is stored before InitializeComponent, and AppPath and AppMode are set again
        // after the base constructor has received them.
        this.index = index;
        AppPath = appPath;
        AppMode = appMode;
        InitializeComponent();
    }
    
    //---------------------------------------------
    // Constructor without app path for I2C only
    //---------------------------------------------
    public quabeVanTool(int index)
    {
        // This uses quabeVanForm's parameterless constructor, so AppPath and AppMode keep whatever
        // that constructor gives them.
        this.index = index;
        InitializeComponent();
    }
    
    //---------------------------------------------
    // Constructor built in for visual studio
    //---------------------------------------------
    public quabeVanTool()
    {
        // Index 0 is used when no index is supplied.
        index = 0;
        InitializeComponent();
    }

    /// <summary>
    /// Index is read-only and is the value macro recording writes as text.
    /// </summary>
    public int Index // Read only property of this object
    {
        get
        {
            return index;
        }
    }

    //---------------------------------------------
    // Public Methods
    //---------------------------------------------
    public virtual void Initialize(int appMode)
    {
    }
    //---------------------------------------------
    // "Sf_" macro functions: Record sender text cb parameter
    //---------------------------------------------
    public override void RecordMacroSetControl(object sender)
    {
        // A set action is recorded only while recording is on. The tool index becomes text, so
        // tool 3 is stored as "3", together with the sender's control name.
        if (m_macroIsRecording == true)
        {
            string controlName = GetControlName(sender);
            // This local shadows the field with the same value read through Index.
            int    index       = Index;
            RecordMacroAddControl(index.ToString(), controlName, _tmControlEditMode_t.tmControlEditSet);

        }
    }

    //---------------------------------------------
    // "Sf_" macro functions: Record sender value cb parameter
    //---------------------------------------------
    public override void RecordMacroGetControl(object sender, MouseEventArgs e)
    {
        // A get action is recorded only on a middle-button mouse event during recording; left and
        // right clicks are ignored.
        if ((m_macroIsRecording == true) && (e.Button == MouseButtons.Middle))
        {
            string controlName = GetControlName(sender);
            int    index       = Index;
            RecordMacroAddControl(index.ToString(), controlName, _tmControlEditMode_t.tmControlEditGet);
        }
    }

    //---------------------------------------------
    // Hide the tool instead of closing it unless closing is enabled
    //---------------------------------------------
    private void quabeVanTool_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Close is cancelled when m_formCloseEnable is false. Hide runs in both cases, so a
        // disabled close leaves the form alive and hidden, and an enabled close hides it and then
        // lets it close.
        e.Cancel = !m_formCloseEnable;
        this.Hide();
    }

    //---------------------------------------------
    // Release the designer components
    //---------------------------------------------
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The image stream is loaded from the form's resources and key names are cleared for indexes 0
    /// to 16, so the stream must hold at least 17 images. erpError, erpWarning and
    /// imgColorIndicator come from quabeVanForm. The closing handler is attached here.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(quabeVanTool));
        ((System.ComponentModel.ISupportInitialize)(this.erpError)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.erpWarning)).BeginInit();
        this.SuspendLayout();
        //
        // imgColorIndicator
        //
        this.imgColorIndicator.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColorIndicator.ImageStream")));
        for (int imageIndex = 0; imageIndex <= 16; imageIndex++)
        {
            this.imgColorIndicator.Images.SetKeyName(imageIndex, "");
        }
        //
        // quabeVanTool
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(295, 267);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.Name = "quabeVanTool";
        this.Text = "quabeVanTool";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.quabeVanTool_FormClosing);
        ((System.ComponentModel.ISupportInitialize)(this.erpError)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.erpWarning)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}

//==================================================================================================
// [quabeVanToolButton]
// This class is for tools that are not dialog tools, they are bussy tools
//
//==================================================================================================
public class quabeVanToolButton : System.Windows.Forms.ToolStripButton
{
    //---------------------------------------------
    // Variable for access outside the class
    //---------------------------------------------
    protected int index; // tool index for dev lib
    /// <summary>
    /// This stays null unless a subclass assigns it; Tool returns it unchanged.
    /// </summary>
    protected quabeVanTool tool;

    //---------------------------------------------
    // Constructor
    //---------------------------------------------
    public quabeVanToolButton(int index)
    {
        this.index = index;
        // The Tag uses the same { marker, index } layout as the path spinner, with a null marker.
        this.Tag = new object[] { null, index };
    }

    //---------------------------------------------
    // Constructor built in for visual studio
    //---------------------------------------------
    public quabeVanToolButton()
    {
        // Initialize variables
        index = 0;
    }

    //---------------------------------------------
    // Tool button click handler
    //---------------------------------------------
    public virtual void toolButton_Click(object sender, EventArgs e)
    {
        // OVERWRITE THIS FUNCTION
    }

    //---------------------------------------------
    // public Property for the tool object
    //---------------------------------------------
    public virtual quabeVanTool Tool // Read only property of this object
    {
        get
        {
            // Subclasses may override Tool; this base version returns the protected field, which
            // is null unless set.
            return tool;
        }
    }

}

}
