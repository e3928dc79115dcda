using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace quabeVan
{
	public partial class quabeVanGeneratedUI
	{
		/// <summary>
		/// Reads the register map from XmlPath, or from Resource when it holds the map's text.
		/// </summary>
		private void LoadXml()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(BoardType));
			serializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
			serializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);

			using (TextReader reader = (XmlPath != null) ? (TextReader)new StreamReader(XmlPath) : new StringReader((string)Resource))
			{
				Board = (BoardType)serializer.Deserialize(reader);
			}
		}

		/// <summary>
		/// One generic control per valid control and bit field of the map, in tab, group and
		/// control order.
		/// </summary>
		private void CreateControlList()
		{
			BFControlList = new List<quabeVanGenericControl>();
			if (Board.RegisterList != null)
			{
				foreach (RegisterListType RegisterList in Board.RegisterList)
				{
					foreach (RegisterType Register in RegisterList.Register)
					{
						if (Register.BitField == null)
							continue;
						foreach (RegisterBitFieldType BitField in Register.BitField)
						{
							if (quabeVanGenericControl.BitFieldIsValid(BitField))
								AddToControlList(new quabeVanGenericControl(Index, RegistersAPI, RegisterList, Register, BitField, m_bShortName));
						}
					}
				}
			}
			// Controls come after the bit fields, so a refresh reaches the registers before the
			// controls whose callbacks read them.
			if (Board.Control != null)
			{
				foreach (ControlType Control in Board.Control)
				{
					if (quabeVanGenericControl.ControlIsValid(Control))
						AddToControlList(new quabeVanGenericControl(Index, RegistersAPI, Control, m_bShortName));
				}
			}
			BFControlList.Sort(CompareByBFName);
		}

		private void AddToControlList(quabeVanGenericControl BF)
		{
			BF.ValueChange += OnValueChange;
			BF.MouseDown += OnMouseDown;
			BF.RepeatReadEnable += OnRepeatReadEnable;
			BF.EvtUpdateEventEnable += OnEvtUpdateEventEnable;
			BFControlList.Add(BF);
		}
	}
}
