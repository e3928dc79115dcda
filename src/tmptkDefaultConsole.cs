/*
 * A console window that shows text lines in a list, takes typed commands and hands them to
 * subscribers of CommandLineEvent, then shows any echo or reply. Write packs logged items into
 * object arrays in ItemList and starts WriteItemDelegate asynchronously; AddStringItemToConsole
 * puts lines into the list, subject to pause, a 10000-line cap and auto-scroll. The Debug Messages
 * menu items act as one exclusive choice that sets uDbgMsgLevel from 0 to 5. The config-taking
 * constructor loads saved options, and disposal saves them back. Most menu handlers also pass the
 * clicked control to RecordMacroSetControl.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
namespace quabeVan
{
	public partial class tmptkDefaultConsole : quabeVanForm
	{
		public delegate void SystemEventHandler(object sender, quabeVanEventArgs e);
		
		public delegate void AddItemToConsoleDelegateHandler(object[] item);
		
		public delegate void WriteItemHandler();
		
		/// <summary>
		/// Backing delegate for CommandLineEvent; the add and remove accessors combine handlers
		/// into it, and raise_CommandLineEvent calls it.
		/// </summary>
		private SystemEventHandler hw;
		
		public event SystemEventHandler CommandLineEvent
		{
			// Synchronized locks the instance, so concurrent subscribe and unsubscribe calls
			// cannot lose each other's Combine or Remove result.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				hw = (SystemEventHandler) System.Delegate.Combine(hw, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				hw = (SystemEventHandler) System.Delegate.Remove(hw, value);
			}
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_CommandLineEvent(object sender, quabeVanEventArgs e)
		{
			// Copying to a local means a handler removed between the null check and the call
			// cannot leave a null delegate to invoke.
			SystemEventHandler ev = this.hw;
			if (ev != null)
			{
				ev(sender, e);
			}
		}
		
		public AddItemToConsoleDelegateHandler AddItemToConsoleDelegate;
		
		public WriteItemHandler WriteItemDelegate;
		
		public MenuStrip mnsConsole;
		
		public SaveFileDialog sfdtmptkDefaultConsole;
		
		public ToolStripMenuItem chkOptionsI2CLog;
		
		public ToolStripMenuItem chkOptionsDbgMsgDisabled;
		
		public ToolStripMenuItem chkOptionsDbgMsgTerseLevel;
		
		public ToolStripMenuItem chkOptionsDbgMsgErrorLevel;
		
		public ToolStripMenuItem chkOptionsDbgMsgVerboseLevel;
		
		public ToolStripMenuItem chkOptionsDbgMsgBlabLevel;
		
		public ToolStripMenuItem chkOptionsDbgMsgINOUTLevel;
		
		/// <summary>
		/// Current debug message level, 0 (Disabled) to 5 (InOut); the constructor and the Debug
		/// Messages click handlers set it.
		/// </summary>
		public uint uDbgMsgLevel;
		
		public OpenFileDialog ofdtmptkDefaultConsole;
		
		/// <summary>
		/// Items added by the Write overloads; only the constructor that takes appPath creates it,
		/// so Write needs that constructor.
		/// </summary>
		private List<object[]> ItemList;
		
		private uint uCounter;
		
		private SplitContainer sctConsole;
		
		private TextBox txtInput;
		
		private ToolStripMenuItem mnuOptions;
		
		private ToolStripMenuItem mnuOptionsDbgMsg;
		
		private ToolStripMenuItem chkOptionsAutoScroll;
		
		private ToolStripMenuItem chkOptionsTimeStamps;
		
		private ToolStripMenuItem chkOptionsPause;
		
		private ToolStripMenuItem mnuFile;
		
		private ToolStripMenuItem btnFileClearContent;
		
		private ToolStripMenuItem btnFileExit;
		
		private ListBox lstConsole;
		
		private ToolStripMenuItem btnFileSaveContentAs;
		
		private System.ComponentModel.IContainer components;
		
		private void ReleaseResources()
		{
			// Options are saved to the "Current" file before components are disposed, while the
			// menu items still exist; the constructor reads this file on the next start.
			this.SaveConfig(quabeVanForm.AppPath + "Config\\" + this.Name + "-" + "Current" + ".xml");
			if (this.components != null)
			{
				System.IDisposable disposable = this.components;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}
		
		public tmptkDefaultConsole(string appPath, int appMode) : base(appPath, appMode)
		{
			this.uDbgMsgLevel = 2;
			this.uCounter = 0;
			string currentConfigPath;
			string defaultConfigPath = null;
			currentConfigPath = null;
			bool isChecked = true;
			bool initialized = false;
			try
			{
				// This call is required by the Windows Forms designer.
				this.InitializeComponent();
				this.Name = "Console";
				this.Text = ProductName + " " + "Console" + " | " + ProductVersion;
				this.AddItemToConsoleDelegate = new AddItemToConsoleDelegateHandler(this.AddItemToConsole);
				this.WriteItemDelegate = new WriteItemHandler(this.WriteMsg);
				this.ManageApplicationMode(this.AppMode);
				this.txtInput.Text = ">";
				defaultConfigPath = quabeVanForm.AppPath + String.Format("Config\\{0}-{1}.xml", this.Name, "Default");
				// The Default file is written before the Current file is loaded, so it records the
				// designer's option states rather than the user's.
				this.SaveConfig(defaultConfigPath);
				currentConfigPath = quabeVanForm.AppPath + String.Format("Config\\{0}-{1}.xml", this.Name, "Current");
				if (File.Exists(currentConfigPath) == true)
				{
					this.LoadConfig(currentConfigPath, global::_tmConfigLoadMode_t.tmConfigLoadStoped);
				}
				
				// These checks run in order and a later match overwrites an earlier one, so the
				// lowest checked item wins; with Terse and Verbose both checked the level ends as
				// 3. With nothing checked it stays at the 2 set above.
				if (this.chkOptionsDbgMsgDisabled.Checked == isChecked)
				{
					this.uDbgMsgLevel = 0;
				}
				
				if (this.chkOptionsDbgMsgErrorLevel.Checked == isChecked)
				{
					this.uDbgMsgLevel = 1;
				}
				
				if (this.chkOptionsDbgMsgTerseLevel.Checked == isChecked)
				{
					this.uDbgMsgLevel = 2;
				}
				
				if (this.chkOptionsDbgMsgVerboseLevel.Checked == isChecked)
				{
					this.uDbgMsgLevel = 3;
				}
				
				if (this.chkOptionsDbgMsgBlabLevel.Checked == isChecked)
				{
					this.uDbgMsgLevel = 4;
				}
				
				if (this.chkOptionsDbgMsgINOUTLevel.Checked == isChecked)
				{
					this.uDbgMsgLevel = 5;
				}
				
				this.ItemList = new List<object[]>();
				initialized = true;
			}
			finally
			{
				// Any exception in the try block leaves initialized false, so the base form is
				// disposed before the exception propagates.
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
			
		}
		
		
		
		/// <summary>
		/// Only builds the controls: no name, delegates, config or ItemList are set up here.
		/// </summary>
		public tmptkDefaultConsole() : base()
		{
			this.uDbgMsgLevel = 2;
			this.uCounter = 0;
			bool initialized = false;
			try
			{
				// This call is required by the Windows Forms designer.
				this.InitializeComponent();
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
			
		}
		
		
		
		public virtual void ManageApplicationMode(int appMode)
		{
			// The color follows bit 128 of the AppMode property: with it set the form turns hot
			// pink, otherwise it uses the default control color.
			if ((this.AppMode & 128) == 0)
			{
				this.BackColor = SystemColors.Control;
			}
			else
			{
				this.BackColor = Color.HotPink;
			}
			
		}
		
		
		
		public void Write(global::_tmConsoleItemType_t eItemType, DateTime cDate, string deviceName, int tUnit, global::_tmI2CAction_t i2cAction, uint uHwAddress, uint bHwAddrAsWriteAddr, uint addrSize, uint dataSize, ref byte[] data, uint err)
		{
			// The 11-slot layout is: item type, time, device name, unit, I²C action, hardware
			// address, write-address flag, address size, data size, data bytes, error. Slots 0 and
			// 1 match the 4-slot layout of the other overload.
			object[] itemData = null;
			itemData = new object[11];
			itemData[0] = Convert.ToUInt32((int) eItemType);
			itemData[1] = cDate;
			itemData[2] = deviceName;
			itemData[3] = tUnit;
			itemData[4] = Convert.ToUInt32((int) i2cAction);
			itemData[5] = uHwAddress;
			itemData[6] = bHwAddrAsWriteAddr;
			itemData[7] = addrSize;
			itemData[8] = dataSize;
			// The array reference itself is stored, so later changes the caller makes to data show
			// up in the queued item.
			itemData[9] = data;
			itemData[10] = Convert.ToInt32((int) err);
			this.ItemList.Add(itemData);
			// BeginInvoke runs WriteItemDelegate on another thread and returns at once; the item
			// is already in ItemList before it starts.
			this.WriteItemDelegate.BeginInvoke(null, null);
		}
		
		
		
		public void Write(global::_tmConsoleItemType_t eItemType, DateTime cDate, uint level, string tStr)
		{
			object[] itemData = null;
			// The 4-slot layout is: item type, time, level, text.
			itemData = new object[4];
			itemData[0] = Convert.ToUInt32((int) eItemType);
			itemData[1] = cDate;
			itemData[2] = level;
			itemData[3] = tStr;
			this.ItemList.Add(itemData);
			this.WriteItemDelegate.BeginInvoke(null, null);
		}
		
		
		
		private void AddStringItemToConsole(string item)
		{
			bool isChecked = true;
			// While Pause is checked the line is dropped, not held back, so it never appears after
			// resuming.
			if (!this.chkOptionsPause.Checked)
			{
				this.lstConsole.BeginUpdate();
				this.lstConsole.Items.Add(item);
				
				if (this.lstConsole.Items.Count > 10000)
				{
					this.lstConsole.Items.RemoveAt(0);
				}
				
				if (this.chkOptionsAutoScroll.Checked == isChecked)
				{
					// Selecting the last item scrolls it into view; clearing the selection right
					// after removes the highlight but keeps the scroll position.
					this.lstConsole.SelectedIndex = this.lstConsole.Items.Count - 1;
					this.lstConsole.ClearSelected();
				}
				
				this.lstConsole.EndUpdate();
			}
			
		}
		
		
		
		private void ProcessInputBox()
		{
			string command;
			int i;
			string[] lines = null;
			char[] separators;
			string separator;
			string response = null;
			object[] args = null;
			bool echo = false;
			response = null;
			separator = "|";
			separators = separator.ToCharArray();
			command = this.txtInput.Text;
			// The input box is reset to the prompt before the command is handled, so a handler
			// that throws still leaves a fresh prompt.
			this.txtInput.Text = ">";
			this.txtInput.SelectionStart = 2;
			
			if (command.Length >= 1)
			{
				// Text entered without the prompt is given one, so "dir" and ">dir" both become
				// ">dir" and reach subscribers as "dir".
				if (command.Substring(0, 1) != ">")
				{
					command = ">" + command;
				}
				
			}
			
			// An empty box raises no event; a lone ">" still raises one, with an empty command
			// string.
			if (command.Length >= 1)
			{
				// Slot 0 is the command without its prompt, slot 1 the echo flag and slot 2 the
				// reply text; slots 1 and 2 are read back after the event.
				args = new object[3];
				args[0] = command.Substring(1, command.Length - 1);
				args[1] = echo;
				args[2] = response;
				this.raise_CommandLineEvent(this, new quabeVanEventArgs(args, null));
				
				// When no handler has changed slot 1 it stays false and the command is not echoed.
				if ((bool) args[1] == true)
				{
					this.AddStringItemToConsole(command);
				}
				
				if (args[2] != null)
				{
					// The reply is split on "|", so "ok|done" is shown as two lines, "ok" and
					// "done".
					lines = ((string) args[2]).Split(separators);
					for (i = 0; i < lines.Length; i++)
					{
						this.AddStringItemToConsole(lines[i]);
					}
				}
				
			}
			
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tmptkDefaultConsole));
			this.mnsConsole = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.btnFileSaveContentAs = new System.Windows.Forms.ToolStripMenuItem();
			this.btnFileClearContent = new System.Windows.Forms.ToolStripMenuItem();
			this.btnFileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.chkOptionsAutoScroll = new System.Windows.Forms.ToolStripMenuItem();
			this.chkOptionsPause = new System.Windows.Forms.ToolStripMenuItem();
			this.chkOptionsTimeStamps = new System.Windows.Forms.ToolStripMenuItem();
			this.chkOptionsI2CLog = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptionsDbgMsg = new System.Windows.Forms.ToolStripMenuItem();
			this.chkOptionsDbgMsgDisabled = new System.Windows.Forms.ToolStripMenuItem();
			this.chkOptionsDbgMsgErrorLevel = new System.Windows.Forms.ToolStripMenuItem();
			this.chkOptionsDbgMsgTerseLevel = new System.Windows.Forms.ToolStripMenuItem();
			this.chkOptionsDbgMsgVerboseLevel = new System.Windows.Forms.ToolStripMenuItem();
			this.chkOptionsDbgMsgBlabLevel = new System.Windows.Forms.ToolStripMenuItem();
			this.chkOptionsDbgMsgINOUTLevel = new System.Windows.Forms.ToolStripMenuItem();
			this.lstConsole = new System.Windows.Forms.ListBox();
			this.sfdtmptkDefaultConsole = new System.Windows.Forms.SaveFileDialog();
			this.ofdtmptkDefaultConsole = new System.Windows.Forms.OpenFileDialog();
			this.sctConsole = new System.Windows.Forms.SplitContainer();
			this.txtInput = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize) (this.erpError)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.erpWarning)).BeginInit();
			this.mnsConsole.SuspendLayout();
			this.sctConsole.Panel1.SuspendLayout();
			this.sctConsole.Panel2.SuspendLayout();
			this.sctConsole.SuspendLayout();
			this.SuspendLayout();
			// 
			// imgColorIndicator
			// 
			this.imgColorIndicator.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("imgColorIndicator.ImageStream")));
			this.imgColorIndicator.Images.SetKeyName(0, "RedLightIndicator.png");
			this.imgColorIndicator.Images.SetKeyName(1, "GreenLightIndicator.png");
			this.imgColorIndicator.Images.SetKeyName(2, "GreyLightIndicator.png");
			this.imgColorIndicator.Images.SetKeyName(3, "");
			this.imgColorIndicator.Images.SetKeyName(4, "");
			this.imgColorIndicator.Images.SetKeyName(5, "");
			this.imgColorIndicator.Images.SetKeyName(6, "");
			this.imgColorIndicator.Images.SetKeyName(7, "");
			this.imgColorIndicator.Images.SetKeyName(8, "");
			this.imgColorIndicator.Images.SetKeyName(9, "");
			this.imgColorIndicator.Images.SetKeyName(10, "");
			this.imgColorIndicator.Images.SetKeyName(11, "");
			this.imgColorIndicator.Images.SetKeyName(12, "");
			this.imgColorIndicator.Images.SetKeyName(13, "");
			this.imgColorIndicator.Images.SetKeyName(14, "");
			this.imgColorIndicator.Images.SetKeyName(15, "");
			this.imgColorIndicator.Images.SetKeyName(16, "");
			// 
			// mnsConsole
			// 
			this.mnsConsole.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuOptions});
			this.mnsConsole.Location = new System.Drawing.Point(0, 0);
			this.mnsConsole.Name = "mnsConsole";
			this.mnsConsole.Size = new System.Drawing.Size(671, 24);
			this.mnsConsole.TabIndex = 0;
			this.mnsConsole.Text = "menuStrip1";
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFileSaveContentAs,
            this.btnFileClearContent,
            this.btnFileExit});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new System.Drawing.Size(37, 20);
			this.mnuFile.Text = "&File";
			this.mnuFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.mnuFile.Click += new System.EventHandler(this.mnuFile_Click);
			// 
			// btnFileSaveContentAs
			// 
			this.btnFileSaveContentAs.Image = ((System.Drawing.Image) (resources.GetObject("btnFileSaveContentAs.Image")));
			this.btnFileSaveContentAs.Name = "btnFileSaveContentAs";
			this.btnFileSaveContentAs.Size = new System.Drawing.Size(169, 22);
			this.btnFileSaveContentAs.Text = "&Save Content As...";
			this.btnFileSaveContentAs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.btnFileSaveContentAs.Click += new System.EventHandler(this.btnFileSaveContentAs_Click);
			// 
			// btnFileClearContent
			// 
			this.btnFileClearContent.Image = ((System.Drawing.Image) (resources.GetObject("btnFileClearContent.Image")));
			this.btnFileClearContent.Name = "btnFileClearContent";
			this.btnFileClearContent.Size = new System.Drawing.Size(169, 22);
			this.btnFileClearContent.Text = "&Clear Content";
			this.btnFileClearContent.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.btnFileClearContent.Click += new System.EventHandler(this.mnuClearContent_Click);
			// 
			// btnFileExit
			// 
			this.btnFileExit.Name = "btnFileExit";
			this.btnFileExit.Size = new System.Drawing.Size(169, 22);
			this.btnFileExit.Text = "&Exit";
			this.btnFileExit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.btnFileExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// mnuOptions
			// 
			this.mnuOptions.Checked = true;
			this.mnuOptions.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chkOptionsAutoScroll,
            this.chkOptionsPause,
            this.chkOptionsTimeStamps,
            this.chkOptionsI2CLog,
            this.mnuOptionsDbgMsg});
			this.mnuOptions.Name = "mnuOptions";
			this.mnuOptions.Size = new System.Drawing.Size(61, 20);
			this.mnuOptions.Text = "&Options";
			this.mnuOptions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
			// 
			// chkOptionsAutoScroll
			// 
			this.chkOptionsAutoScroll.Checked = true;
			this.chkOptionsAutoScroll.CheckOnClick = true;
			this.chkOptionsAutoScroll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkOptionsAutoScroll.Name = "chkOptionsAutoScroll";
			this.chkOptionsAutoScroll.Size = new System.Drawing.Size(163, 22);
			this.chkOptionsAutoScroll.Tag = "AutoLoad";
			this.chkOptionsAutoScroll.Text = "Auto &Scroll";
			this.chkOptionsAutoScroll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.chkOptionsAutoScroll.Click += new System.EventHandler(this.chkOptionsAutoScroll_Click);
			// 
			// chkOptionsPause
			// 
			this.chkOptionsPause.CheckOnClick = true;
			this.chkOptionsPause.Name = "chkOptionsPause";
			this.chkOptionsPause.Size = new System.Drawing.Size(163, 22);
			this.chkOptionsPause.Tag = "AutoLoad";
			this.chkOptionsPause.Text = "&Pause";
			this.chkOptionsPause.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.chkOptionsPause.Click += new System.EventHandler(this.chkOptionsPause_Click);
			// 
			// chkOptionsTimeStamps
			// 
			this.chkOptionsTimeStamps.CheckOnClick = true;
			this.chkOptionsTimeStamps.Name = "chkOptionsTimeStamps";
			this.chkOptionsTimeStamps.Size = new System.Drawing.Size(163, 22);
			this.chkOptionsTimeStamps.Tag = "AutoLoad";
			this.chkOptionsTimeStamps.Text = "&TimeStamps";
			this.chkOptionsTimeStamps.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.chkOptionsTimeStamps.Click += new System.EventHandler(this.chkOptionsTimeStamps_Click);
			// 
			// chkOptionsI2CLog
			// 
			this.chkOptionsI2CLog.Checked = true;
			this.chkOptionsI2CLog.CheckOnClick = true;
			this.chkOptionsI2CLog.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkOptionsI2CLog.Name = "chkOptionsI2CLog";
			this.chkOptionsI2CLog.Size = new System.Drawing.Size(163, 22);
			this.chkOptionsI2CLog.Tag = "AutoLoad";
			this.chkOptionsI2CLog.Text = "&I²C Log";
			this.chkOptionsI2CLog.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.chkOptionsI2CLog.Click += new System.EventHandler(this.chkOptionsI2CLog_Click);
			// 
			// mnuOptionsDbgMsg
			// 
			this.mnuOptionsDbgMsg.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chkOptionsDbgMsgDisabled,
            this.chkOptionsDbgMsgErrorLevel,
            this.chkOptionsDbgMsgTerseLevel,
            this.chkOptionsDbgMsgVerboseLevel,
            this.chkOptionsDbgMsgBlabLevel,
            this.chkOptionsDbgMsgINOUTLevel});
			this.mnuOptionsDbgMsg.Name = "mnuOptionsDbgMsg";
			this.mnuOptionsDbgMsg.Size = new System.Drawing.Size(163, 22);
			this.mnuOptionsDbgMsg.Text = "Debug &Messages";
			// 
			// chkOptionsDbgMsgDisabled
			// 
			this.chkOptionsDbgMsgDisabled.CheckOnClick = true;
			this.chkOptionsDbgMsgDisabled.Name = "chkOptionsDbgMsgDisabled";
			this.chkOptionsDbgMsgDisabled.Size = new System.Drawing.Size(163, 22);
			this.chkOptionsDbgMsgDisabled.Tag = "AutoLoad";
			this.chkOptionsDbgMsgDisabled.Text = "&Disabled";
			this.chkOptionsDbgMsgDisabled.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.chkOptionsDbgMsgDisabled.Click += new System.EventHandler(this.chkOptionsDbgMsgDisabled_Click);
			// 
			// chkOptionsDbgMsgErrorLevel
			// 
			this.chkOptionsDbgMsgErrorLevel.CheckOnClick = true;
			this.chkOptionsDbgMsgErrorLevel.Name = "chkOptionsDbgMsgErrorLevel";
			this.chkOptionsDbgMsgErrorLevel.Size = new System.Drawing.Size(163, 22);
			this.chkOptionsDbgMsgErrorLevel.Tag = "AutoLoad";
			this.chkOptionsDbgMsgErrorLevel.Text = "&Error Level (0)";
			this.chkOptionsDbgMsgErrorLevel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.chkOptionsDbgMsgErrorLevel.Click += new System.EventHandler(this.chkOptionsDbgMsgErrorLevel_Click);
			// 
			// chkOptionsDbgMsgTerseLevel
			// 
			this.chkOptionsDbgMsgTerseLevel.Checked = true;
			this.chkOptionsDbgMsgTerseLevel.CheckOnClick = true;
			this.chkOptionsDbgMsgTerseLevel.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkOptionsDbgMsgTerseLevel.Name = "chkOptionsDbgMsgTerseLevel";
			this.chkOptionsDbgMsgTerseLevel.Size = new System.Drawing.Size(163, 22);
			this.chkOptionsDbgMsgTerseLevel.Tag = "AutoLoad";
			this.chkOptionsDbgMsgTerseLevel.Text = "&Terse Level (1)";
			this.chkOptionsDbgMsgTerseLevel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.chkOptionsDbgMsgTerseLevel.Click += new System.EventHandler(this.chkOptionsDbgMsgTerseLevel_Click);
			// 
			// chkOptionsDbgMsgVerboseLevel
			// 
			this.chkOptionsDbgMsgVerboseLevel.CheckOnClick = true;
			this.chkOptionsDbgMsgVerboseLevel.Name = "chkOptionsDbgMsgVerboseLevel";
			this.chkOptionsDbgMsgVerboseLevel.Size = new System.Drawing.Size(163, 22);
			this.chkOptionsDbgMsgVerboseLevel.Tag = "AutoLoad";
			this.chkOptionsDbgMsgVerboseLevel.Text = "&Verbose Level (2)";
			this.chkOptionsDbgMsgVerboseLevel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.chkOptionsDbgMsgVerboseLevel.Click += new System.EventHandler(this.chkOptionsDbgMsgVerboseLevel_Click);
			// 
			// chkOptionsDbgMsgBlabLevel
			// 
			this.chkOptionsDbgMsgBlabLevel.CheckOnClick = true;
			this.chkOptionsDbgMsgBlabLevel.Name = "chkOptionsDbgMsgBlabLevel";
			this.chkOptionsDbgMsgBlabLevel.Size = new System.Drawing.Size(163, 22);
			this.chkOptionsDbgMsgBlabLevel.Tag = "AutoLoad";
			this.chkOptionsDbgMsgBlabLevel.Text = "&Blab Level (3)";
			this.chkOptionsDbgMsgBlabLevel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.chkOptionsDbgMsgBlabLevel.Click += new System.EventHandler(this.chkOptionsDbgMsgBlabLevel_Click);
			// 
			// chkOptionsDbgMsgINOUTLevel
			// 
			this.chkOptionsDbgMsgINOUTLevel.CheckOnClick = true;
			this.chkOptionsDbgMsgINOUTLevel.Name = "chkOptionsDbgMsgINOUTLevel";
			this.chkOptionsDbgMsgINOUTLevel.Size = new System.Drawing.Size(163, 22);
			this.chkOptionsDbgMsgINOUTLevel.Tag = "AutoLoad";
			this.chkOptionsDbgMsgINOUTLevel.Text = "&InOut Level (4)";
			this.chkOptionsDbgMsgINOUTLevel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.chkOptionsDbgMsgINOUTLevel.Click += new System.EventHandler(this.chkOptionsDbgMsgINOUTLevel_Click);
			// 
			// lstConsole
			// 
			this.lstConsole.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstConsole.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (177)));
			this.lstConsole.ItemHeight = 14;
			this.lstConsole.Location = new System.Drawing.Point(0, 0);
			this.lstConsole.Name = "lstConsole";
			this.lstConsole.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstConsole.Size = new System.Drawing.Size(671, 410);
			this.lstConsole.TabIndex = 5;
			this.lstConsole.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			this.lstConsole.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstConsole_KeyDown);
			// 
			// sctConsole
			// 
			this.sctConsole.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sctConsole.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.sctConsole.Location = new System.Drawing.Point(0, 24);
			this.sctConsole.Name = "sctConsole";
			this.sctConsole.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// sctConsole.Panel1
			// 
			this.sctConsole.Panel1.Controls.Add(this.lstConsole);
			// 
			// sctConsole.Panel2
			// 
			this.sctConsole.Panel2.Controls.Add(this.txtInput);
			this.sctConsole.Size = new System.Drawing.Size(671, 449);
			this.sctConsole.SplitterDistance = 420;
			this.sctConsole.TabIndex = 6;
			// 
			// txtInput
			// 
			this.txtInput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtInput.Location = new System.Drawing.Point(0, 0);
			this.txtInput.Name = "txtInput";
			this.txtInput.Size = new System.Drawing.Size(671, 20);
			this.txtInput.TabIndex = 0;
			this.txtInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInput_KeyDown);
			this.txtInput.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
			// 
			// tmptkDefaultConsole
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(671, 495);
			this.Controls.Add(this.sctConsole);
			this.Controls.Add(this.mnsConsole);
			this.MainMenuStrip = this.mnsConsole;
			this.Name = "tmptkDefaultConsole";
			this.Text = "tmptkConsole";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.tmptkDefaultConsole_FormClosing);
			this.Controls.SetChildIndex(this.mnsConsole, 0);
			this.Controls.SetChildIndex(this.sctConsole, 0);
			((System.ComponentModel.ISupportInitialize) (this.erpError)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.erpWarning)).EndInit();
			this.mnsConsole.ResumeLayout(false);
			this.mnsConsole.PerformLayout();
			this.sctConsole.Panel1.ResumeLayout(false);
			this.sctConsole.Panel2.ResumeLayout(false);
			this.sctConsole.Panel2.PerformLayout();
			this.sctConsole.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
			
		}
		
		
		private void RecordMacroSetControl_(object sender, EventArgs e)
		{
			this.RecordMacroSetControl(sender);
		}
		
		private void RecordMacroGetControl_(object sender, MouseEventArgs e)
		{
			this.RecordMacroGetControl(sender, e);
		}
		
		private void tmptkDefaultConsole_FormClosing(object sender, FormClosingEventArgs e)
		{
			byte cancel;
			// The close request is refused unless m_formCloseEnable is set, whether it comes from
			// the Exit item or the title bar.
			if (!this.m_formCloseEnable)
			{
				cancel = 1;
			}
			else
			{
				cancel = 0;
			}
			
			e.Cancel = cancel != 0;
		}
		
		private void mnuFile_Click(object sender, EventArgs e)
		{
			this.RecordMacroSetControl(sender);
		}
		
		private void mnuClearContent_Click(object sender, EventArgs e)
		{
			// The counter and the list are both cleared; the same pair of steps is repeated in the
			// Control+46 branch of lstConsole_KeyDown.
			this.uCounter = 0;
			this.lstConsole.Items.Clear();
			this.RecordMacroSetControl(sender);
		}
		
		private void mnuExit_Click(object sender, EventArgs e)
		{
			// During macro recording the click is only recorded, so choosing Exit does not close
			// the window.
			if (!this.m_macroIsRecording)
			{
				this.Close();
			}
			
			this.RecordMacroSetControl(sender);
		}
		
		private void btnFileSaveContentAs_Click(object sender, EventArgs e)
		{
			string filePath = null;
			int i;
			StreamWriter writer;
			FileStream stream = null;
			DialogResult result = DialogResult.Cancel;
			this.RecordMacroSetControl(sender);
			this.sfdtmptkDefaultConsole.Title = "Save Log As";
			this.sfdtmptkDefaultConsole.Filter = "Log File (*.txt)|*.txt|All (*.*)|*.*";
			this.sfdtmptkDefaultConsole.DefaultExt = "txt";
			
			// The default name is used only the first time; after that the dialog keeps the last
			// chosen file.
			if (this.sfdtmptkDefaultConsole.FileName == "")
			{
				this.sfdtmptkDefaultConsole.FileName = quabeVanForm.AppPath + "Config\\" + this.Name.ToString() + "." + this.sfdtmptkDefaultConsole.DefaultExt.ToString();
			}
			
			// A remote client with a path in m_remoteData saves there directly and never shows the
			// dialog.
			if (((this.m_remoteClient == true) && (this.m_remoteData != null)))
			{
				filePath = this.m_remoteData;
			}
			else
			{
				result = this.sfdtmptkDefaultConsole.ShowDialog();
				if (result == DialogResult.OK)
				{
					filePath = this.sfdtmptkDefaultConsole.FileName;
				}
				else
				{
					// A cancelled dialog leaves without a message and without writing anything.
					return;
				}
			}
			
			if (((filePath == null) || (filePath == "")))
			{
				MessageBox.Show("Wrong file path!" + "\r" + "Save aborted.", "I2C Log | Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				// FileMode.Create overwrites an existing file. A file that cannot be created
				// leaves stream null, so the error below is shown.
				try
				{
					stream = new FileStream(filePath, FileMode.Create);
				}
				catch (Exception)
				{
					stream = null;
				}
				if (stream == null)
				{
					MessageBox.Show("Can't save log file!" + "\r" + "Save aborted.", "I2C Log | Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					writer = new StreamWriter(stream);
					// Each list line becomes one text line in the file; lines dropped by Pause or
					// by the 10000-line cap are not saved.
					for (i = 0; i < this.lstConsole.Items.Count; i++)
					{
						writer.WriteLine(this.lstConsole.Items[i].ToString());
					}
					writer.Flush();
					writer.Close();
					// The open dialog is pointed at the file just saved, so opening starts from
					// it.
					this.ofdtmptkDefaultConsole.FileName = this.sfdtmptkDefaultConsole.FileName;
					this.RecordMacroSetControl(sender);
				}
			}
		}
		
		private void mnuOptions_Click(object sender, EventArgs e)
		{
			this.RecordMacroSetControl(sender);
		}
		
		private void chkOptionsAutoScroll_Click(object sender, EventArgs e)
		{
			this.RecordMacroSetControl(sender);
		}
		
		private void chkOptionsPause_Click(object sender, EventArgs e)
		{
			this.RecordMacroSetControl(sender);
		}
		
		private void chkOptionsTimeStamps_Click(object sender, EventArgs e)
		{
			this.RecordMacroSetControl(sender);
		}
		
		private void chkOptionsI2CLog_Click(object sender, EventArgs e)
		{
			this.RecordMacroSetControl(sender);
		}
		
		private void chkOptionsDbgMsgDisabled_Click(object sender, EventArgs e)
		{
			// Each level handler checks only its own item and unchecks the other five, so exactly
			// one level stays checked. The value set here matches the constructor's mapping.
			this.chkOptionsDbgMsgDisabled.Checked = true;
			this.chkOptionsDbgMsgErrorLevel.Checked = false;
			this.chkOptionsDbgMsgTerseLevel.Checked = false;
			this.chkOptionsDbgMsgVerboseLevel.Checked = false;
			this.chkOptionsDbgMsgBlabLevel.Checked = false;
			this.chkOptionsDbgMsgINOUTLevel.Checked = false;
			this.uDbgMsgLevel = 0;
			this.RecordMacroSetControl(sender);
		}
		
		private void chkOptionsDbgMsgErrorLevel_Click(object sender, EventArgs e)
		{
			this.chkOptionsDbgMsgDisabled.Checked = false;
			this.chkOptionsDbgMsgErrorLevel.Checked = true;
			this.chkOptionsDbgMsgTerseLevel.Checked = false;
			this.chkOptionsDbgMsgVerboseLevel.Checked = false;
			this.chkOptionsDbgMsgBlabLevel.Checked = false;
			this.chkOptionsDbgMsgINOUTLevel.Checked = false;
			this.uDbgMsgLevel = 1;
			this.RecordMacroSetControl(sender);
		}
		
		private void chkOptionsDbgMsgTerseLevel_Click(object sender, EventArgs e)
		{
			this.chkOptionsDbgMsgDisabled.Checked = false;
			this.chkOptionsDbgMsgErrorLevel.Checked = false;
			this.chkOptionsDbgMsgTerseLevel.Checked = true;
			this.chkOptionsDbgMsgVerboseLevel.Checked = false;
			this.chkOptionsDbgMsgBlabLevel.Checked = false;
			this.chkOptionsDbgMsgINOUTLevel.Checked = false;
			this.uDbgMsgLevel = 2;
			this.RecordMacroSetControl(sender);
		}
		
		private void chkOptionsDbgMsgVerboseLevel_Click(object sender, EventArgs e)
		{
			this.chkOptionsDbgMsgDisabled.Checked = false;
			this.chkOptionsDbgMsgErrorLevel.Checked = false;
			this.chkOptionsDbgMsgTerseLevel.Checked = false;
			this.chkOptionsDbgMsgVerboseLevel.Checked = true;
			this.chkOptionsDbgMsgBlabLevel.Checked = false;
			this.chkOptionsDbgMsgINOUTLevel.Checked = false;
			this.uDbgMsgLevel = 3;
			this.RecordMacroSetControl(sender);
		}
		
		private void chkOptionsDbgMsgBlabLevel_Click(object sender, EventArgs e)
		{
			this.chkOptionsDbgMsgDisabled.Checked = false;
			this.chkOptionsDbgMsgErrorLevel.Checked = false;
			this.chkOptionsDbgMsgTerseLevel.Checked = false;
			this.chkOptionsDbgMsgVerboseLevel.Checked = false;
			this.chkOptionsDbgMsgBlabLevel.Checked = true;
			this.chkOptionsDbgMsgINOUTLevel.Checked = false;
			this.uDbgMsgLevel = 4;
			this.RecordMacroSetControl(sender);
		}
		
		private void chkOptionsDbgMsgINOUTLevel_Click(object sender, EventArgs e)
		{
			this.chkOptionsDbgMsgDisabled.Checked = false;
			this.chkOptionsDbgMsgErrorLevel.Checked = false;
			this.chkOptionsDbgMsgTerseLevel.Checked = false;
			this.chkOptionsDbgMsgVerboseLevel.Checked = false;
			this.chkOptionsDbgMsgBlabLevel.Checked = false;
			this.chkOptionsDbgMsgINOUTLevel.Checked = true;
			this.uDbgMsgLevel = 5;
			this.RecordMacroSetControl(sender);
		}
		
		private void txtInput_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.RecordMacroSetControl(sender);
				this.ProcessInputBox();
			}
			else
			{
				// Up, Left and Home are swallowed, so the caret cannot be moved back into the
				// prompt with these keys.
				if (((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Left)) || (e.KeyCode == Keys.Home))
				{
					e.SuppressKeyPress = true;
				}
				else
				{
					// When the box holds only the prompt or less, it is refilled with two prompt
					// characters before the backspace is applied, so one remains after the
					// deletion.
					if (((e.KeyCode == Keys.Back) && (this.txtInput.Text.Length < 2)))
					{
						this.txtInput.Text = ">>";
						this.txtInput.SelectionStart = 3;
					}
				}
			}
			
		}
		
		private void lstConsole_KeyDown(object sender, KeyEventArgs e)
		{
			string text;
			int i;
			object[] args = null;
			
			args = new object[3];
			// Every key pressed in the list is first passed to subscribers as a command, with the
			// key value as a string in slot 0 and the modifier flags in slot 1.
			args[0] = Convert.ToString(e.KeyValue);
			args[1] = ((int) (e.Modifiers));
			args[2] = null;
			this.raise_CommandLineEvent(this, new quabeVanEventArgs(args, null));
			
			// The shortcuts apply only with Control held. Either of the first two key values
			// selects every line, either of the next two copies the selection, and 46 clears the
			// list.
			if (((e.Modifiers == Keys.Control) || (e.Modifiers == Keys.ControlKey)))
			{
				if (((e.KeyValue == 97) || (e.KeyValue == 65)))
				{
					if (this.lstConsole.Items.Count != 0)
					{
						for (i = 0; i < this.lstConsole.Items.Count; i++)
						{
							this.lstConsole.SetSelected(i, true);
						}
					}
				}
				
				if (((e.KeyValue == 99) || (e.KeyValue == 67)))
				{
					text = "";
					// Selected lines are joined with a newline after each one; with nothing
					// selected the text stays empty and the clipboard is left alone.
					foreach (string line in this.lstConsole.SelectedItems)
					{
						text = text + (line + "\n");
					}
					
					if (!string.IsNullOrEmpty(text))
					{
						Clipboard.SetDataObject(text);
					}
				}
				
				if ((e.KeyValue == 46))
				{
					this.uCounter = 0;
					this.lstConsole.Items.Clear();
					this.RecordMacroSetControl(sender);
				}
			}
			
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// ReleaseResources saves the options; the finally block makes sure the base form
				// is still disposed if saving throws.
				try
				{
					this.ReleaseResources();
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
		
	}
	
}
