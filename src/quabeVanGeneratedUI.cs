/*
 * Builds a tabbed register-control UI for one device index and gives callers access to its
 * controls by name. Construction runs GeneratedUIInit, which loads XML, builds the list of generic
 * controls, places each one into a tab and group box matched by function and group name, then
 * sizes the group-box labels. Every per-control method resolves a name through SearchCtrlByName,
 * which adds a "UC" prefix, searches the tab tree depth-first and throws when nothing matches.
 * Operations on all controls call static quabeVanGenericControl methods with the stored Index.
 * Control events reach subscribers through the raise_ methods.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Versioning;
using System.Reflection;

namespace quabeVan
{
	public partial class quabeVanGeneratedUI : IDisposable
	{
		// delegation for UI
		public delegate uint DbgMsgWriteDelegate(uint level, string tStr);
		public delegate void EvtUpdateEventEnableHandler(object sender, [MarshalAsAttribute(UnmanagedType.U1)] bool enable);
		public delegate void RepeatReadEnableHandler([MarshalAsAttribute(UnmanagedType.U1)] bool enable);
		public delegate void ValueChangeHandler(object sender, ValueChangeArgs args);

		// UI-specific events
		public event MouseEventHandler MouseDown
		{
			// Handlers are stored in listEventDelegates under the shared static key instead of a
			// delegate field, and raise_MouseDown reads them back with the same key.
			add { listEventDelegates.AddHandler(mouseDownEventKey, value); }
			remove { listEventDelegates.RemoveHandler(mouseDownEventKey, value); }
		}
		// UI-specific event handling
		public event ValueChangeHandler ValueChange;
		public event RepeatReadEnableHandler RepeatReadEnable;
		public event EvtUpdateEventEnableHandler EvtUpdateEventEnable;
	
		// UI-independent events
		public DbgMsgWriteDelegate DbgMsgWrite;
		private BoardType Board;
		private string XmlPath;
		private int Index;
		private object Resource;
		private bool m_debugready = false;
		private bool m_bExpert = false;
		private bool m_bShortName = false;
		/// <summary>
		/// Starts as Expert, the enum's first member, until SetAppMode is called; SetVisible reads
		/// it.
		/// </summary>
		private _appMode m_AppMode;
		valvanorToolRegistersAPI RegistersAPI;
	
		// UI-specific events
		private static object mouseDownEventKey = new object();
		/// <summary>
		/// Created in GeneratedUIInit before any control is built, so MouseDown subscriptions work
		/// once construction has finished.
		/// </summary>
		private EventHandlerList listEventDelegates;
	
		// UI-specific event handling
		private void raise_MouseDown(object sender, MouseEventArgs e)
		{
			MouseEventHandler handler;
			if (listEventDelegates[mouseDownEventKey] != null)
			{
				handler = (MouseEventHandler)listEventDelegates[mouseDownEventKey];
				handler(sender,e);
			}
		}
		protected void raise_ValueChange(object sender, ValueChangeArgs args)
		{
			ValueChangeHandler handler;
			// Copied to a local first, so a handler removed between the null check and the call
			// cannot leave a null delegate to invoke.
			handler = ValueChange;
			if (handler != null)
			{
				handler(sender,args);
			}
		}
		protected void raise_RepeatReadEnable([MarshalAsAttribute(UnmanagedType.U1)] bool enable)
		{
			RepeatReadEnableHandler handler;
			handler = RepeatReadEnable;
			if (handler != null)
			{
				handler(enable);
			}
		}
		protected void raise_EvtUpdateEventEnable(object sender,[MarshalAsAttribute(UnmanagedType.U1)] bool enable)
		{
			EvtUpdateEventEnableHandler handler;
			handler = EvtUpdateEventEnable;
			if (handler != null)
			{
				handler(sender,enable);
			}
		}
	
		/// <summary>
		/// Filled by ControlListToUI with one tab per distinct function name; every name lookup
		/// starts from these tabs.
		/// </summary>
		private List<Control> ControlList;
		public virtual List<Control> Controls
		{
			get
			{
				return ControlList;
			}
		}
		/// <summary>
		/// The generic controls; ControlListToUI adds each one to a group box inside a tab.
		/// </summary>
		private List<quabeVanGenericControl> BFControlList;
		public virtual List<quabeVanGenericControl> TipControls
		{
			get
			{
				return BFControlList;
			}
		}
	
		/// <summary>
		/// Only this constructor lets the caller set m_bShortName; the other two set it to false.
		/// </summary>
		public quabeVanGeneratedUI(int Index, valvanorToolRegistersAPI RegistersAPI, object Resource, [MarshalAsAttribute(UnmanagedType.U1)] bool bShortName)
		{
			this.Index = Index;
			this.Resource = Resource;
			m_debugready = false;
			m_bExpert = false;
			m_bShortName = bShortName;
			this.RegistersAPI = RegistersAPI;
			GeneratedUIInit();
		}
	
		public quabeVanGeneratedUI(int Index, valvanorToolRegistersAPI RegistersAPI, object Resource)
		{
			this.Index = Index;
			this.Resource = Resource;
			m_debugready = false;
			m_bExpert = false;
			m_bShortName = false;
			this.RegistersAPI = RegistersAPI;
			GeneratedUIInit();
		}
	
		/// <summary>
		/// Takes an XML path instead of a resource, so Resource stays null.
		/// </summary>
		public quabeVanGeneratedUI(int Index, valvanorToolRegistersAPI RegistersAPI, string XmlPath)
		{
			this.XmlPath = XmlPath;
			this.Index = Index;
			m_debugready = false;
			m_bShortName = false;
			this.RegistersAPI = RegistersAPI;
			GeneratedUIInit();
		}
	
		#region IDispose members
		protected virtual void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// Each list is disposed only if the list object itself implements IDisposable; the
				// controls it holds are not disposed here.
				if (BFControlList is IDisposable)
				{
					((IDisposable) BFControlList).Dispose();
				}
	
				if (ControlList is IDisposable)
				{
					((IDisposable) ControlList).Dispose();
				}
			}
		}
	
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	
		public void RegisterDbgMsgWrite(DbgMsgWriteDelegate DbgMsgWrite)
		{
			this.DbgMsgWrite = DbgMsgWrite;
		}
	
		#region Control API
		#region Set/Get
		/// <summary>
		/// Like every name-based method below, this throws if no control named "UC" + CtrlName
		/// exists in the tab tree.
		/// </summary>
		public void UpdateFromDriver(string CtrlName)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Ctrl.UpdateFromDriver();
		}
	
		/// <summary>
		/// Passes only this Index, so quabeVanGenericControl decides which controls refresh.
		/// </summary>
		public void UpdateFromDriver()
		{
			quabeVanGenericControl.UpdateFromDriver(Index);
		}
	
		public void SetVisible(string CtrlName, [MarshalAsAttribute(UnmanagedType.U1)] bool bVisible)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			// The lookup runs before SuspendLayout, so a missing name throws while no tab has its
			// layout suspended.
			SuspendLayoutAllCtrl();
			// In Expert mode any control can be shown or hidden. In Normal mode, a control marked
			// ExpertMode keeps its current visibility and the call leaves it unchanged.
			if (m_AppMode == _appMode.Expert)
				Ctrl.Visible = bVisible;
			else if (Ctrl.ExpertMode == false)
				Ctrl.Visible = bVisible;
			// Resumes each tab without an immediate layout, then forces one PerformLayout per tab.
			ResumeLayoutAllCtrl();
		}
	
		public void SetEnabled(string CtrlName, [MarshalAsAttribute(UnmanagedType.U1)] bool bEnabled)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Ctrl.Enabled = bEnabled;
		}
	
		public void SetEnabledAllControls([MarshalAsAttribute(UnmanagedType.U1)] bool bEnabled)
		{
			quabeVanGenericControl.SetEnable(Index, bEnabled);
		}
	
		public void SetValue(string CtrlName, string Value)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Ctrl.sData = Value;
		}
	
		public void SetValue(string CtrlName, int Value)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Ctrl.Data = Value;
		}
	
		public void SetCtrlValue(string CtrlName, string Value)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Ctrl.sctrlData = Value;
		}
	
		public void SetCtrlValue(string CtrlName, double Value)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Ctrl.ctrlData = Value;
		}
	
		public void SetValueThrough(string CtrlName, string Value)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Ctrl.sDataThrough = Value;
		}
	
		public void SetValueThrough(string CtrlName, int Value)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Ctrl.DataThrough = Value;
		}
	
		public void GetValue(string CtrlName, out string Value)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Value = Ctrl.sData;
		}
	
		public void GetValue(string CtrlName, out int Value)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Value = Ctrl.Data;
		}
	
		public void GetCtrlValue(string CtrlName, out string Value)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Value = Ctrl.sctrlData;
		}
	
		public void GetCtrlValue(string CtrlName, out double Value)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Value = Ctrl.ctrlData;
		}
	
		public void GetValueThrough(string CtrlName, out string Value)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Value = Ctrl.sDataThrough;
		}
	
		public void GetValueThrough(string CtrlName, out int Value)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Value = Ctrl.DataThrough;
		}
		#endregion
	
		#region ReadOnly
		public void SetReadOnly(string CtrlName, [MarshalAsAttribute(UnmanagedType.U1)] bool bReadOnly)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Ctrl.ReadOnly = bReadOnly;
		}
	
		public void GetReadOnly(string CtrlName, out bool bReadOnly)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			bReadOnly = Ctrl.ReadOnly;
		}
		#endregion
	
		#region BackColor
		public void SetBackColor(string CtrlName, System.Drawing.Color color)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Ctrl.BackColor = color;
		}
		#endregion
	
		#region Property
		public void SetProperty(string CtrlName, string PropertyName, object PropertyValue)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			Ctrl.SetProperty(PropertyName, PropertyValue);
		}
	
		public void GetProperty(string CtrlName, string PropertyName, out object PropertyValue)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			// A ref argument must be definitely assigned, so it is set to null first; null is also
			// the result if the control's GetProperty leaves it unchanged.
			PropertyValue = null;
			Ctrl.GetProperty(PropertyName, ref PropertyValue);
		}
		#endregion
	
		#region Application
		public enum _appMode {Expert, Normal};
	
		public void SetAppMode(_appMode mode)
		{
			// Stored for SetVisible, then sent as a bool (true only for Expert) to the controls
			// under this Index.
			m_AppMode = mode;
			bool value = false;
			if (mode == _appMode.Expert)
				value = true;
			quabeVanGenericControl.SetExpertMode(Index, value);
		}
		#endregion
	
		#region Delegate
		public void Delegate(string CtrlName, quabeVanGenericControl.SetHandlerDetail hSet, quabeVanGenericControl.GetHandlerDetail hGet, [MarshalAsAttribute(UnmanagedType.U1)] bool bRegister)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			// Standard delegate rules apply: registering the same handler twice adds it twice, and
			// each removal takes off one copy.
			if (bRegister == true)
			{
				Ctrl.SetRequestDetail += hSet;
				Ctrl.GetRequestDetail += hGet;
			}
			else
			{
				Ctrl.SetRequestDetail -= hSet;
				Ctrl.GetRequestDetail -= hGet;
			}
		}
	
		public void Delegate(string CtrlName, quabeVanGenericControl.SetHandler hSet, quabeVanGenericControl.GetHandler hGet, [MarshalAsAttribute(UnmanagedType.U1)] bool bRegister)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
			if (bRegister == true)
			{
				Ctrl.SetRequest += hSet;
				Ctrl.GetRequest += hGet;
			}
			else
			{
				Ctrl.SetRequest -= hSet;
				Ctrl.GetRequest -= hGet;
			}
		}
	
		public void AddDelegate(string CtrlName, quabeVanGenericControl.SetHandlerDetail hSet, quabeVanGenericControl.GetHandlerDetail hGet)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
	
			Ctrl.SetRequestDetail += hSet;
			Ctrl.GetRequestDetail += hGet;
		}
	
		public void AddDelegate(string CtrlName, quabeVanGenericControl.SetHandler hSet, quabeVanGenericControl.GetHandler hGet)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
	
			Ctrl.SetRequest += hSet;
			Ctrl.GetRequest += hGet;
		}
	
		public void RemoveDelegate(string CtrlName, quabeVanGenericControl.SetHandlerDetail hSet, quabeVanGenericControl.GetHandlerDetail hGet)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
	
			Ctrl.SetRequestDetail -= hSet;
			Ctrl.GetRequestDetail -= hGet;
		}
	
		public void RemoveDelegate(string CtrlName, quabeVanGenericControl.SetHandler hSet, quabeVanGenericControl.GetHandler hGet)
		{
			quabeVanGenericControl Ctrl;
			Ctrl = SearchCtrlByName(CtrlName);
	
			Ctrl.SetRequest -= hSet;
			Ctrl.GetRequest -= hGet;
		}
		#endregion
	
		#region GetCtrl
		public quabeVanGenericControl GetCtrl(string CtrlName)
		{
			return SearchCtrlByName(CtrlName);
		}
		#endregion
	
		#endregion Control API
	
		///////////////////////////////////////////////////
		//
		//	Generated UI initialisation
		//
	
		private void GeneratedUIInit()
		{
			// Order matters. ControlList must exist before ControlListToUI adds tabs to it, and
			// SetupUI then walks the tabs that step produced.
			listEventDelegates = new EventHandlerList();
	
			ControlList = new List<Control>();
	
			LoadXml();
	
			CreateControlList();
			ControlListToUI();
	
			SetupUI();
		}
	
		private void ControlListToUI()
		{
			quabeVanTabUserControl TabUC;
			quabeVanGroupBoxUserControl GrpUC;
			int TabIdx;
			bool bFunction, bGroup;
	
			TabUC = null;
			GrpUC = null;
			TabIdx = 0;
	
			// Controls are visited in list order. The first control seen for a function sets that
			// tab's TabIndex, and the first control seen for a group creates its box.
			foreach (quabeVanGenericControl BF in BFControlList)
			{
				bFunction = false;
				bGroup = false;
	
				// try finding the correct tab
				foreach (Control Ctrl in ControlList)
				{
					// The hard cast expects every entry to be a tab control; any other type throws
					// InvalidCastException.
					TabUC = (quabeVanTabUserControl)Ctrl;
					if (TabUC.Text == BF.FunctionName)
					{
						bFunction = true;
						break;
					}
				}
	
				// create a new Tab if not found
				if (bFunction == false)
				{
					TabUC = new quabeVanTabUserControl();
					TabUC.Name = "tab" + BF.FunctionName;
					// An empty index is rewritten to "0" on the control itself, so later reads of
					// BF.FunctionIndex see "0". For example, "" gives TabIndex 0 and "5" gives 5;
					// non-numeric text makes Convert.ToUInt32 throw.
					if (BF.FunctionIndex == "")
						BF.FunctionIndex = "0";
					TabUC.TabIndex = (int)Convert.ToUInt32(BF.FunctionIndex);
					TabUC.Tag = BF.FunctionIndex;
					TabUC.Text = BF.FunctionName;
					TabUC.UseVisualStyleBackColor = true;
	
					TabIdx++;
					ControlList.Add(TabUC);
				}
	
				// try finding the correct groupbox
				foreach (Control Ctrl in TabUC.Controls)
				{
					// Same hard cast as above: every child of a tab is expected to be a group box.
					GrpUC = (quabeVanGroupBoxUserControl)Ctrl;
					if (GrpUC.Text == BF.GroupName)
					{
						bGroup = true;
						break;
					}
				}
	
				// create a new groupbox if not found
				if (bGroup == false)
				{
					GrpUC = new quabeVanGroupBoxUserControl();
					GrpUC.Name = "gpb" + BF.GroupName;
					GrpUC.Text = BF.GroupName;
					GrpUC.TabIndex = 0;
					GrpUC.TabStop = false;
					// New groups are added to the tab that was just found or created, so a group
					// name can appear once per tab.
					TabUC.Controls.Add(GrpUC);
	
					string strDbgMsg = "";
					strDbgMsg = "      >> create grp " + BF.GroupIndex + " " + GrpUC.Name + "\r\n";
					PrintDebug(strDbgMsg);
				}
	
				// add the object in the group box
				GrpUC.Controls.Add(BF);
			}
	
			m_debugready = true;
		}
	
		private void SetupUI()
		{
			Type t;
			quabeVanGroupBoxUserControl GrpBox;
	
			// The label resizing is wrapped in a static layout switch on the group-box type,
			// turned off first and back on at the end.
			quabeVanGroupBoxUserControl.SetLayout(false);
	
			foreach (Control TabCtrl in ControlList)
			{
				foreach (Control Ctrl in TabCtrl.Controls)
				{
					t = Ctrl.GetType();
					// Matches the exact runtime type name, and only direct children of a tab are
					// checked, so a derived group-box type or a nested box is not resized.
					if (t.FullName == "quabeVan.quabeVanGroupBoxUserControl")
					{
						GrpBox = Ctrl as quabeVanGroupBoxUserControl;
						GrpBox.SetLabelSize();
					}
				}
			}
	
			quabeVanGroupBoxUserControl.SetLayout(true);
		}
	
		private void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
		{
		}
	
		private void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
		{
		}
	
		private void PrintDebug(string DebugStr)
		{
		}
	
		private uint InternalDbgMsgWrite(uint level, string tStr)
		{
			uint ret = 0;
	
			// Returns 0 when no delegate has been set, either through RegisterDbgMsgWrite or the
			// public field.
			if (DbgMsgWrite != null)
				ret = DbgMsgWrite(level, tStr);
	
			return ret;
		}
	
		private void SuspendLayoutAllCtrl()
		{
			foreach (Control Ctrl in ControlList)
			{
				Ctrl.SuspendLayout();
			}
		}
	
		private void ResumeLayoutAllCtrl()
		{
			foreach (Control Ctrl in ControlList)
			{
				Ctrl.ResumeLayout(false);
				Ctrl.PerformLayout();
			}
		}
	
		private void OnValueChange(object sender, ValueChangeArgs args)
		{
			raise_ValueChange(sender, args);
		}
	
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			raise_MouseDown(sender, e);
		}
	
		private void OnRepeatReadEnable([MarshalAsAttribute(UnmanagedType.U1)] bool Enable)
		{
		   raise_RepeatReadEnable(Enable);
		}
	
		private void OnEvtUpdateEventEnable(object sender, [MarshalAsAttribute(UnmanagedType.U1)] bool Enable)
		{
		   raise_EvtUpdateEventEnable(sender, Enable);
		}
	
	
		/// <summary>
		/// Orders by function, then group, then control index, weight and control name. Function
		/// and group compare by name only when both indexes are empty; otherwise they compare by
		/// index through CompareByString. For example, FunctionIndex "2" against "" gives -1, so
		/// indexed functions come first.
		/// </summary>
		private static int CompareByBFName(quabeVanGenericControl BF1, quabeVanGenericControl BF2)
		{
			int res = 0;
	
			if (BF1.FunctionIndex == "" && BF2.FunctionIndex == "")
			{
				res = String.Compare(BF1.FunctionName, BF2.FunctionName);
			}
			else
			{
				res = CompareByString(BF1.FunctionIndex, BF2.FunctionIndex);
			}
	
			if (res == 0)
			{
				if (BF1.GroupIndex == "" && BF2.GroupIndex == "")
				{
					res = String.Compare(BF1.GroupName, BF2.GroupName);
				}
				else
				{
					res = CompareByString(BF1.GroupIndex, BF2.GroupIndex);
				}
	
				if (res == 0)
				{
					res = CompareByString(BF1.ControlIndex, BF2.ControlIndex);
	
					if (res == 0)
					{
						// Plain subtraction, so the lower weight sorts first; for example, weights
						// 3 and 7 give -4.
						res = BF1.Weight - BF2.Weight;
	
						if (res == 0)
						{
							res = String.Compare(BF1.ControlName, BF2.ControlName);
						}
					}
				}
			}
	
			return res;
		}
	
		/// <summary>
		/// An empty string sorts after any number. Numbers are parsed with Convert.ToUInt32 and
		/// subtracted as unsigned values, and the wrapped result cast back to int gives the sign.
		/// For example, "1" against "3": 1u - 3u wraps to 4294967294, which casts to -2.
		/// Non-numeric text throws FormatException.
		/// </summary>
		private static int CompareByString(string BF1Index, string BF2Index)
		{
			int res;
	
			if (BF1Index == "")
			{
				if (BF2Index == "")
				{
					res = 0;
				}
				else
				{
					res = 1;
				}
			}
			else
			{
				if (BF2Index == "")
				{
					res = -1;
				}
				else
				{
					res = (int)(Convert.ToUInt32(BF1Index) - Convert.ToUInt32(BF2Index));
				}
			}
	
			return res;
		}
	
		/// <summary>
		/// Depth-first: each child is checked by name and exact type before its own children are
		/// searched. The first match ends the walk, and null means the subtree has no match.
		/// </summary>
		private quabeVanGenericControl SearchCtrlByName(Control Ctrl, string CtrlName)
		{
			quabeVanGenericControl retCtrl;
	
			retCtrl = null;
	
			foreach (Control ParentCtrl in Ctrl.Controls)
			{
				if (SearchCtrlCheck(ParentCtrl, CtrlName))
				{
					retCtrl = ParentCtrl as quabeVanGenericControl;
					break;
				}
				else
				{
					retCtrl = SearchCtrlByName(ParentCtrl, CtrlName);
					if (retCtrl != null)
					{
						break;
					}
				}
			}
			return retCtrl;
		}
	
		private quabeVanGenericControl SearchCtrlByName(string CtrlName)
		{
			quabeVanGenericControl retBF = null;
			string ErrorString;
	
			retBF = null;
	
			// The search compares against "UC" plus the given name, so callers pass the bare name;
			// for example, "Abc" is looked up as "UCAbc".
			CtrlName = "UC" + CtrlName;
	
	
			// Tabs are searched in ControlList order, and only their descendants are compared,
			// never the tab objects themselves.
			if (Controls.Count != 0)
			{
				foreach (Control Ctrl in Controls)
				{
					retBF = SearchCtrlByName(Ctrl, CtrlName);
					if (retBF != null)
					{
						break;
					}
				}
			}
	
			if (retBF == null)
			{
				ErrorString = "Control named " + CtrlName + " has not been found!";
				// A plain Exception whose message holds the prefixed name, so a missing control
				// reaches every public caller as this exception.
				throw new Exception(ErrorString);
			}
	
			return retBF;
		}
	
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		private bool SearchCtrlCheck(Control Ctrl, string CtrlName)
		{
			bool ret;
			Type t = null;
	
			ret = false;
	
			if (Ctrl.Name == CtrlName)
			{
				t = Ctrl.GetType();
				// Compares the full type name, so a control with the right name but a derived or
				// unrelated type is skipped and its children are searched instead.
				if (t.FullName == "quabeVan.quabeVanGenericControl")
				{
					ret = true;
				}
			}
	
			return ret;
		}
	}
}
