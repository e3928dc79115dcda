/*
 * Wraps a drop-down-list ComboBox and a read-only TextBox in one user control, both placed at the
 * origin so that only the visible one shows. Setting ReadOnly picks which one is visible, and the
 * text box shows the label of the current selection. Items are cboItem objects added through
 * AddItem. The selection can be read or set by index, by the item's data value or by its label,
 * and Data and sData route to the data and label forms. Combo events are re-raised as the
 * control's own ComboBox* events through protected Raise methods, and the text box width is copied
 * from the combo each time the combo width is adjusted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace quabeVan {
 [DefaultProperty("SymbolName")]
 [DefaultEvent("ComboBoxSelectedIndexChanged")]
 public class quabeVanComboBoxUserControl : quabeVanUserControlContainer
 {
  /// <summary>
  /// When false, AddItem skips the width adjustment, so a large batch of items can be added and
  /// sized once through RefreshLayout(true).
  /// </summary>
  private bool m_bRefreshLayout;
 
        private System.Windows.Forms.ComboBox  cboComboBox;
        private System.Windows.Forms.TextBox  txtComboBox;
       /// <summary>
       /// Required designer variable.
       /// </summary>
        private System.ComponentModel.Container components;

 /// <summary>
 /// Bit 0x80 of this field lets AddItem keep items whose user mode is COMPANY_INTERNAL. The
 /// constructor sets it to 0 and nothing shown here changes it.
 /// </summary>
 private int m_appMode;
 private bool m_bReadOnly;
 
 // -------------------------------------------
       	public quabeVanComboBoxUserControl() : base() 
       	{
       		m_bRefreshLayout = true;
       		m_appMode = 0;
		   // Required for Win Form Designer support
           InitializeComponent();
			// The handlers are attached after InitializeComponent because the child control fields
			// are null until it has run.
			cboComboBox.SelectedIndexChanged += new System.EventHandler(OnComboBoxSelectedIndexChanged);
			cboComboBox.DropDownClosed += new System.EventHandler(OnComboBoxDropDownClosed);
			cboComboBox.DropDown += new System.EventHandler(OnComboBoxDropDown);
			// The user control's own mouse-down is forwarded as ComboBoxMouseDown, so the sender
			// is this control rather than the combo.
			MouseDown += new System.Windows.Forms.MouseEventHandler(OnComboBoxMouseDown);
		   
			TipControls = new Control[2] { cboComboBox, txtComboBox };
			   
			// mandatory if you want to call AddItem from a derived class
			AddControl(cboComboBox);
			AddControl(txtComboBox);

			// This runs last so the initial state is applied through the setter: the combo is
			// shown and the text box is hidden.
			ReadOnly = false;
  		}
  		
 		public override Control DedicatedControl {
		get { return cboComboBox; } }
		
        [System.ComponentModel.Category( "_NXPFE" )]
	    [System.ComponentModel.Description( "Occurs when the mouse pointer is over the control and a mouse button is pressed. (obsolete)" )]
 		[System.ComponentModel.Browsable( true )]
        public event System.Windows.Forms.MouseEventHandler ComboBoxMouseDown;
        
        [System.ComponentModel.Description( "Occurs when the SelectedIndex property has changed." )]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.Category( "_NXPFE" )]        
        public event EventHandler ComboBoxSelectedIndexChanged;
        
        [System.ComponentModel.Category( "_NXPFE" )]
	    [System.ComponentModel.Description( "Occurs when the drop-down portion of the ComboBox is no longer visible." )]
 		[System.ComponentModel.Browsable( true )]
        public event EventHandler ComboBoxDropDownClosed;
        
        [System.ComponentModel.Description( "Occurs when the drop-down portion of a ComboBox is shown." )]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.Category( "_NXPFE" )]        
        public event EventHandler ComboBoxDropDown;
        
        [System.ComponentModel.Description( "Gets and sets the symbol name" )]
        [System.ComponentModel.Category( "_NXPFE" )]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.DefaultValue( "comboBox_name" )]
 		public new string SymbolName
 		{
 		 set {
 		 base.SymbolName = value;
 		 // Both children get names built from the symbol, e.g. "speed" gives "cbospeed" and
 		 // "txtspeed".
 		 cboComboBox.Name = "cbo" + value;
 		 txtComboBox.Name = "txt" + value;
		 } 
        } 
        
        [System.ComponentModel.Browsable( false )]
        [System.ComponentModel.Description( "Gets and sets the selected index" )]
        public int SelectedIndex
 		{
		get
	 		{
	 		int iResult;
			// With no items the getter reports -1 even though the combo would report the same; the
			// setter ignores writes to an empty list. On a non-empty list, an index below -1 or at
			// or past Count throws from ComboBox.
			if(cboComboBox.Items.Count > 0){
				iResult = cboComboBox.SelectedIndex; 		
	 			}
	 		else {
	 			iResult = -1;
	 			}
			return iResult;
		} 
		set {
			if(cboComboBox.Items.Count > 0){
				cboComboBox.SelectedIndex = value; 		
	 			}
		} 
        } 	
        
        
        [System.ComponentModel.Browsable( false )]
        [System.ComponentModel.Description( "Gets and sets the selected data" )]
        public int SelectedData
 		{
		get
	 		{
	 		int iResult;
	 		cboItem itemSelected;
			if(cboComboBox.Items.Count > 0){
				// -1 is returned both for an empty list and for no selection. An item whose
				// ItemData is -1 therefore cannot be told apart from "nothing selected".
				itemSelected = (cboItem)cboComboBox.SelectedItem;
				if(itemSelected != null){
					iResult = itemSelected.ItemData;	
					}
				else {
					iResult = -1;
					}							
	 			}
	 		else {
	 			iResult = -1;
	 			}
	 			
			return iResult;
		} 
		set {
		int iSelectedIndex;
		int iData;
			// The setter looks up the index of the item carrying this data value. That index, not
			// the data value, is passed to CheckLimits, and the selection changes only if the
			// check passes.
			iSelectedIndex = ItemIndexFromItemData(cboComboBox,value);
			iData = iSelectedIndex;
			
			if(CheckLimits(cboComboBox,iData))
				cboComboBox.SelectedIndex = iSelectedIndex;
		} 
        } 	
        
        [System.ComponentModel.Browsable( false )]
        [System.ComponentModel.Description( "Gets and sets the selected label" )]
        public string SelectedLabel
 		{
		get
	 		{
	 		string strLabel;
	 		cboItem itemSelected;
	 		
			if((cboComboBox.Items.Count > 0) && (((cboItem) cboComboBox.SelectedItem) != null)){
				itemSelected = (cboItem) cboComboBox.SelectedItem;
				if(itemSelected != null) {
					strLabel = itemSelected.ToString();			
				} else {
					strLabel = "";
				}
				return strLabel;
	 		}
	 		else {
	 			return null;
	 			}
	 			
		} 
		
		set {
		System.Collections.IEnumerator enm;
		cboItem item;
		// A null or empty label leaves the selection as it is. Any other label is matched exactly
		// against each item's ToString in list order, and the first match wins.
		if((value != null) && (value != ""))
		{
			enm = cboComboBox.Items.GetEnumerator();
		
			while (enm.MoveNext())
			{
			   // Items added through AddItem are always cboItem, so this cast holds for them.
			   item = (cboItem)enm.Current;
			   if(item.ToString() == value)
			   	{
			   		cboComboBox.SelectedItem = item;
			   		return;
			   	}
			}   
			// if we are here, label has not been found
			MessageBox.Show( "Error : Item "+value+" Not found in "+cboComboBox.Name, "quabeVanComboBoxUserControl", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
			// After the warning box is dismissed, a label that was not found clears the selection.
			// This in turn updates listeners through SelectedIndexChanged.
			cboComboBox.SelectedIndex = -1;
			}
		} 
        } 
        
        [System.ComponentModel.Browsable( false )]
        [System.ComponentModel.Description( "Gets the selected item tip" )]
		public string SelectedTip
 		{
		get
	 		{
			// Returns null when the list is empty or nothing is selected, in the same way as the
			// SelectedLabel getter.
			if((cboComboBox.Items.Count > 0) && (((cboItem) cboComboBox.SelectedItem) != null)){
	 			return ((cboItem)cboComboBox.SelectedItem).ItemTip;
	 			}
	 		else {
	 			return null;
	 			}
		} 		

		} 
		
		// Adds an item to the combo box with a tip
	[System.ComponentModel.Description( "Adds a quabeVan::cboItem(String^ ItemLabel, int ItemData, String^ ItemTip, String^ ItemUserMode) to the list of items for a System::Windows::Forms::ComboBox." )]		
    [System.ComponentModel.Browsable( false )]		
	public int AddItem(string ItemLabel, int ItemData, string ItemTip, string ItemUserMode) 
	{
		int iResult;
		Boolean bContinue;
		bContinue = true;
		cboItem cbo = new cboItem(ItemLabel,ItemData,ItemTip,ItemUserMode);
		// Add company_internal label to the appropriate control
		if(cbo.ItemUserMode != "COMPANY_INTERNAL" || ((cbo.ItemUserMode == "COMPANY_INTERNAL") && ((m_appMode & 0x80) != 0 ))) {
			cboComboBox.Items.Add(cbo);
			}
		// The width is adjusted even when the item was skipped, and the text box width is then
		// matched to keep the two children the same size.
		if(m_bRefreshLayout == bContinue) {
			AdjustComboBoxWidth(cboComboBox);
		}	
		
		// Set the same width for the text box
		txtComboBox.Width = cboComboBox.Width;
		
		iResult = cboComboBox.Items.IndexOf(cbo);
		return(iResult);

	}
	
	// Adds an item to the combo box
	[System.ComponentModel.Description( "Adds a quabeVan::cboItem (item label, item data) to the list of items for a System::Windows::Forms::ComboBox." )]
    [System.ComponentModel.Browsable( false )]	
	public int AddItem(string ItemLabel, int ItemData) 
	{
		int iResult;
		Boolean bContinue;
		bContinue = true;
		cboItem cbo = new cboItem(ItemLabel,ItemData);
		// This overload has no user-mode filter, so the item is always added and the returned
		// index is its position in the list.
		cboComboBox.Items.Add(cbo);
		
		if(m_bRefreshLayout == bContinue) {
			AdjustComboBoxWidth(cboComboBox);
		}	

		// Set the same width for the text box
		txtComboBox.Width = cboComboBox.Width;

		iResult = cboComboBox.Items.IndexOf(cbo);
		return(iResult);
	}
	
	// Force the layout refresh
	public void RefreshLayout(bool refresh) 
	{
		Boolean bContinue;
		bContinue = true;
		m_bRefreshLayout = refresh;
		// Calling RefreshLayout(false) before a batch and RefreshLayout(true) after it gives one
		// width adjustment instead of one per item.
		if(m_bRefreshLayout == bContinue) {
			AdjustComboBoxWidth(cboComboBox);
			txtComboBox.Width = cboComboBox.Width;
			}
	}

	// Clear the ComboBox
    [System.ComponentModel.Browsable( false )]	
	[System.ComponentModel.Description( "Clear the list of items for a System::Windows::Forms::ComboBox." )]
	public void Clear()
    {
		// Clearing the items removes the selection, but the text box keeps the last label it was
		// given.
		cboComboBox.Items.Clear();
    }
    
    [System.ComponentModel.Description( "Gets and sets the tag object" )]
    [System.ComponentModel.Category( "_NXPFE" )]
    [System.ComponentModel.Browsable( true )]
    public new virtual object Tag
	{
	get
  		{
  		object lTag;
  		lTag = base.Tag;
  		return (lTag);
  		}
 	set
 		{
 		base.Tag = value;
 		// The tag is copied to the combo as well, replacing the "0" set in InitializeComponent.
 		// The getter reads only the base value.
 		cboComboBox.Tag = value;
 		}
	}
	
  	/// <summary>
  	/// Gets and sets if the control is readonly.	
  	/// </summary>
    [System.ComponentModel.Category( "_NXPFE" )]
    [System.ComponentModel.Description( "Allow control write access" )]
    [System.ComponentModel.Browsable( true )]
    [System.ComponentModel.DefaultValue( "true" )]
    public override bool Enabled{
    // Enabled is read from the combo alone; the setter applies it to both children and to the base
    // control.
    get { return cboComboBox.Enabled;} 
    set {
     cboComboBox.Enabled = value;
     txtComboBox.Enabled = value;
     base.Enabled = value; }
    	}
	[System.ComponentModel.Category( "_NXPFE" )]
	[System.ComponentModel.DefaultValue("false")]
	[System.ComponentModel.Browsable( true )]
	[System.ComponentModel.Description( "Allow control write access" )]
    public override bool ReadOnly {
 		get
		{
		Boolean ReadOnly;
			// The state last set is returned; the combo's Visible also reads false while a parent
			// is hidden, so it cannot tell.
			if(m_bReadOnly == true){
				ReadOnly = true;
			}
			else {
				ReadOnly = false;
			}
			return ReadOnly; 
		}
		set
		{
		Boolean bContinue;
		bContinue = true;
			m_bReadOnly = value;
			// True shows the read-only text box in place of the combo; false restores the combo.
			if (value == bContinue) {
			cboComboBox.Visible = false;
			txtComboBox.Visible = true;
			}
			else {
			cboComboBox.Visible = true;
			txtComboBox.Visible = false;
			}
		} 
 	}
     
	public override int Data{
	// Data goes through SelectedData, so it is an item's ItemData value, not its list index.
	get { return SelectedData;} 
 	set { SelectedData = value; }
 	}
 	
 	public override string sData{
	get { 
	string lResult;
	// A null label, from an empty list or no selection, becomes an empty string for callers.
	// Writing goes through SelectedLabel, so assigning "" changes nothing, and an unknown label
	// brings up a warning.
	if(SelectedLabel != null) { 
		lResult = SelectedLabel;
		}
	else
		{
		lResult = "";
		}
		return lResult;
	} 
 	set { SelectedLabel = value; }
 	}
 	
 	[System.ComponentModel.Category( "_NXPFE" )]
 	[System.ComponentModel.Description( "control name" )]
    [System.ComponentModel.DefaultValue( "ucbo" )]
    [System.ComponentModel.Browsable( true )]
    public new virtual string Name {
 		get {return base.Name;}
 		set {
 			base.Name = "con" + value; 					
			base.Name = "UC" + value;
			// Unlike SymbolName, which prefixes the child names with cbo and txt, this gives both
			// children the same unprefixed name.
			cboComboBox.Name = value;
			txtComboBox.Name = value;
 			}
 	}

 	
 	/// <summary>
 	/// Gets and sets the combo box control backcolor.	
 	/// </summary>    
    [System.ComponentModel.Browsable( true )]
    [System.ComponentModel.Description( "backcolor" )]
    [System.ComponentModel.Category( "_NXPFE" )]
    [System.ComponentModel.DefaultValue( "System::Drawing::SystemColors::Window" )]
 	public override System.Drawing.Color BackColor{
	// Only the combo's colour is read and written; the base control and the text box keep their
	// own.
	get { return cboComboBox.BackColor; } 
 	set { cboComboBox.BackColor = value; }
 	}
 	
	[System.ComponentModel.Category( "_NXPFE" )]
	[System.ComponentModel.DefaultValue("System::Drawing::SystemColors::WindowText")]
    [System.ComponentModel.Description( "forecolor" )]
    [System.ComponentModel.Browsable( true )]
    public override Color ForeColor{ set {cboComboBox.ForeColor = value;} }
 	

  /// <summary>
  /// Layout is suspended on the control and both children while they are configured, then resumed
  /// and run once.
  /// </summary>
  private void InitializeComponent()
   {
            this.cboComboBox = (new System.Windows.Forms.ComboBox());
            this.txtComboBox = (new System.Windows.Forms.TextBox());
            this.SuspendLayout();
            this.cboComboBox.SuspendLayout();
            this.txtComboBox.SuspendLayout();

			// 
         // cboComboBox
         // 
            this.cboComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;            
         this.cboComboBox.FormattingEnabled = true;
         this.cboComboBox.Location = new System.Drawing.Point(0, 0);
         this.cboComboBox.Margin = new System.Windows.Forms.Padding(0);
         this.cboComboBox.Name = "cboComboBox";
         this.cboComboBox.Size = new System.Drawing.Size(21,21);
         this.cboComboBox.TabIndex = 87;
         this.cboComboBox.Tag = "0";
         // 
         // txtComboBox
         // 
         this.txtComboBox.Location = new System.Drawing.Point(0,0);
         this.txtComboBox.Margin = new System.Windows.Forms.Padding(0);
         this.txtComboBox.Name = "txb";
         this.txtComboBox.ReadOnly = true;
         this.txtComboBox.Size = new System.Drawing.Size(45,20);
         this.txtComboBox.TabIndex = 90;

            this.cboComboBox.ResumeLayout(false);
            this.cboComboBox.PerformLayout();
            this.txtComboBox.ResumeLayout(false);
            this.txtComboBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
 	
 private void OnComboBoxMouseDown(object  sender, System.Windows.Forms.MouseEventArgs  e)
 {
 	RaiseComboBoxMouseDown(sender, e);
 }
 
private void OnComboBoxSelectedIndexChanged(object  sender, System.EventArgs  e) {
	cboItem itemData;
	
	itemData = (cboItem)cboComboBox.SelectedItem;
	
	// When the selection becomes -1 the item is null, so the text box keeps the previous label
	// while the event is still raised.
	if (itemData != null) {
		// Copy selected item label in the textBox control
		txtComboBox.Text = itemData.ItemLabel;
	}

	RaiseComboBoxSelectedIndexChanged(sender,e);
	}
private void OnComboBoxDropDownClosed(object  sender, System.EventArgs  e) {
		 RaiseComboBoxDropDownClosed(sender,e);
}
private void OnComboBoxDropDown(object  sender, System.EventArgs  e) {
 		 RaiseComboBoxDropDown(sender,e);
}

     protected virtual void RaiseComboBoxSelectedIndexChanged(object sender, System.EventArgs  e ) {
 		// The delegate is copied to a local first so that a handler removed between the null check
 		// and the call cannot cause a null call.
 		EventHandler handler = ComboBoxSelectedIndexChanged;
 		if (handler != null)
 			handler(sender, e);   
     }
     
     protected void RaiseComboBoxDropDownClosed(object  sender, System.EventArgs e ){
     	EventHandler handler = ComboBoxDropDownClosed;
     	if (handler != null)
     		handler(sender, e);
     }

     protected virtual void RaiseComboBoxDropDown(object sender, System.EventArgs e ) 
     {
     	EventHandler handler = ComboBoxDropDown;
     	if (handler != null)
     		handler(sender, e);	   
     }
     
     protected virtual void RaiseComboBoxMouseDown(object sender, System.Windows.Forms.MouseEventArgs e )
	 { 
		MouseEventHandler handler = ComboBoxMouseDown;
		if (handler != null)
			handler(sender, e);

	 }
     
    	/// <summary>
    	/// Disposes the designer container when disposing is requested, then lets the base class
    	/// release the rest.
    	/// </summary>
    	protected override void Dispose(bool disposing)
    	{
    		// Avoid memory leaks with composants within the control
    		if (disposing && components != null) {
    			components.Dispose();
    		}
    		base.Dispose(disposing);
    	}
    
  }
  }// End of namespace
