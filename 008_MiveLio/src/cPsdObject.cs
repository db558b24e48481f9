/*
 * Parses one "#OBJ" line of a semicolon-separated parameter description using fixed field
 * positions: index, subindex, name, limits, default, unit, data type, flags, user level and
 * take-effect rule. Longer lines also supply CODESYS and scaling data. It derives the matching
 * axis 2 and axis 3 indexes through Core and formats index and subindex as hex node texts for each
 * axis. A short line or one without the "#OBJ" prefix leaves IsValid false, while parse failures
 * in mandatory fields throw out of the constructor. The DEBUG symbol defined here keeps the
 * Debug.WriteLine calls compiled in.
 */
#define DEBUG

using System;

namespace MiveLio
{
	public class cPsdObject
	{
		public bool IsCodesysPar;
		public eScalingUserUnits ScalingUserUnits;
        public eTopLevel TopLevel { get; set; }
		public int Seq { get; set; }
		public int ID { get; set; }

		public int Index { get; set; }
		public int SubIndex { get; set; }
		public int AxisNo { get; set; }
		public bool IsValid { get; set; }

		public string VisualName { get; set; }

		public string Name { get; set; }
		public string NameUnit
		{
			get
			{
				return string.Format("{0} [{1}]", Name, Unit);
			}
		}
		public string Description { get; set; }

		public string FName { get; set; }
		public int Function { get; set; }

		public string DataType { get; set; }
		public string DefaultValue { get; set; }
		public string OfflineValue { get; set; }

		public string MinValue { get; set; }
		public string MaxValue { get; set; }
		public string Unit { get; set; }

		public uint ObjFlags { get; set; }
		public eObjUserlevel UserLevel { get; set; }
		public eObjTakeEffectAfter TakeEffectAfter { get; set; }

		#region Consts

		public int A2_idx;
		public int A3_idx;

		#endregion
		public cPsdObject(string line)
		{
			IsValid = false;
			if (!line.StartsWith("#OBJ")) return;

			string[] items = line.Split(';');

			if (items.Length < 6)
			{
				// not enough data. Object will not be valid !
				return;
			}

			TopLevel = (eTopLevel)int.Parse(items[1]);
			Seq = int.Parse(items[2]);
			ID = int.Parse(items[3]);

			Index = int.Parse(items[4]);

			#region calculate Axis 2 and 3 object-ids

			A2_idx = Core.OBJ_CalcAxisXIndex(Index, 2);
			A3_idx = Core.OBJ_CalcAxisXIndex(Index, 3);

			#endregion


			SubIndex = int.Parse(items[5]);
			Name = items[7];

			// Replaces "inc" with "incr" in the unit text, so "inc/s" becomes "incr/s".
			Unit = items[17].Replace("inc", "incr");

			MaxValue = items[16];
			MinValue = items[15];
			DefaultValue = items[14];

			DataType = items[32];

			ObjFlags = uint.Parse(items[33]);

			// User level falls back to Developer when field 44 is missing, not a number, or undef.
			try
			{
				UserLevel = (eObjUserlevel)int.Parse(items[44]);
				if (UserLevel == eObjUserlevel.undef)
				{
					// no value yet !
					UserLevel = eObjUserlevel.Developer;
				}

			}
			catch (Exception x)
			{
				System.Diagnostics.Debug.WriteLine(x.Message);
				UserLevel = eObjUserlevel.Developer;
			}

			try
			{
				TakeEffectAfter = (eObjTakeEffectAfter)int.Parse(items[45]);
			}
			catch (Exception x)
			{
				System.Diagnostics.Debug.WriteLine(x.Message);
				TakeEffectAfter = eObjTakeEffectAfter.Undefined;
			}

			// Fields 21 and 46 are read only on lines with more than 46 fields; otherwise
			// IsCodesysPar stays false and ScalingUserUnits keeps its default.
			if (items.Length > 46)
			{
				IsCodesysPar = GetBoolValue(items[21]);
				ScalingUserUnits = (eScalingUserUnits)(uint)int.Parse(items[46]);
			}

			// Set last, so a true value means every mandatory field above parsed.
			IsValid = true;
		}

		private bool GetBoolValue(string instring)
		{
			// Exact, case-sensitive match, so "true" or " True" gives false.
			return instring == "True";
		}

		public string NodesText
		{
			get
			{
				// Index as four and subindex as two uppercase hex digits; for example 8193 and 3
				// give "0x2001.03".
				return string.Format("0x{0}.{1}", Index.ToString("X4"), SubIndex.ToString("X2"));
			}
		}

		public string NodesA2Text
		{
			get
			{
				return string.Format("0x{0}.{1}", A2_idx.ToString("X4"), SubIndex.ToString("X2"));

			}
		}

		public string NodesA3Text
		{
			get
			{
				return string.Format("0x{0}.{1}", A3_idx.ToString("X4"), SubIndex.ToString("X2"));

			}
		}

	}
}
