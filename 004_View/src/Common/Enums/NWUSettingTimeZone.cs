/*
 * Defines NoZone and Zone01 to Zone43 as an enum whose numeric values match their key suffix. Each
 * member carries a Display attribute naming a resource key. GetName returns the same resource
 * strings through a switch, giving the text directly in code. The TypeConverter attribute sends
 * TypeDescriptor-based conversions of these values through EnumDisplayTypeConverter. Adding a
 * member therefore needs a resource entry, an attribute and a switch case, all kept in step.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
	/// <summary>
	/// Static container only; callers write NWUSettingTimeZone.EnumTimeZone and
	/// NWUSettingTimeZone.GetName.
	/// </summary>
	public static class NWUSettingTimeZone
	{
		/// <summary>
		/// 時刻整合設定
		/// </summary>
		[TypeConverter(typeof(EnumDisplayTypeConverter))]
		public enum EnumTimeZone
		{
			/// <summary>
			/// NoZone is 0, so an unassigned field or default(EnumTimeZone) reads as NoZone. The
			/// Display Name is a resource key, not the shown text; the text comes from the
			/// Resources entry of that name.
			/// </summary>
			[Display(Name = "NWUSet_TimeZone_None", ResourceType = typeof(Resources))]
			NoZone = 0,
			/// <summary>
			/// Values are explicit, so the stored number equals the key suffix: Zone01 is 1 and
			/// uses NWUSet_TimeZone_01.
			/// </summary>
			[Display(Name = "NWUSet_TimeZone_01", ResourceType = typeof(Resources))]
			Zone01 = 1,
			/// <summary>
			/// Each attribute's ResourceType points at the same Resources class that GetName reads.
			/// </summary>
			[Display(Name = "NWUSet_TimeZone_02", ResourceType = typeof(Resources))]
			Zone02 = 2,
			[Display(Name = "NWUSet_TimeZone_03", ResourceType = typeof(Resources))]
			Zone03 = 3,
			[Display(Name = "NWUSet_TimeZone_04", ResourceType = typeof(Resources))]
			Zone04 = 4,
			[Display(Name = "NWUSet_TimeZone_05", ResourceType = typeof(Resources))]
			Zone05 = 5,
			[Display(Name = "NWUSet_TimeZone_06", ResourceType = typeof(Resources))]
			Zone06 = 6,
			[Display(Name = "NWUSet_TimeZone_07", ResourceType = typeof(Resources))]
			Zone07 = 7,
			[Display(Name = "NWUSet_TimeZone_08", ResourceType = typeof(Resources))]
			Zone08 = 8,
			[Display(Name = "NWUSet_TimeZone_09", ResourceType = typeof(Resources))]
			Zone09 = 9,
			/// <summary>
			/// The two-digit suffix pattern continues, e.g. Zone10 is 10 and maps to
			/// NWUSet_TimeZone_10.
			/// </summary>
			[Display(Name = "NWUSet_TimeZone_10", ResourceType = typeof(Resources))]
			Zone10 = 10,
			[Display(Name = "NWUSet_TimeZone_11", ResourceType = typeof(Resources))]
			Zone11 = 11,
			[Display(Name = "NWUSet_TimeZone_12", ResourceType = typeof(Resources))]
			Zone12 = 12,
			[Display(Name = "NWUSet_TimeZone_13", ResourceType = typeof(Resources))]
			Zone13 = 13,
			[Display(Name = "NWUSet_TimeZone_14", ResourceType = typeof(Resources))]
			Zone14 = 14,
			[Display(Name = "NWUSet_TimeZone_15", ResourceType = typeof(Resources))]
			Zone15 = 15,
			[Display(Name = "NWUSet_TimeZone_16", ResourceType = typeof(Resources))]
			Zone16 = 16,
			[Display(Name = "NWUSet_TimeZone_17", ResourceType = typeof(Resources))]
			Zone17 = 17,
			[Display(Name = "NWUSet_TimeZone_18", ResourceType = typeof(Resources))]
			Zone18 = 18,
			[Display(Name = "NWUSet_TimeZone_19", ResourceType = typeof(Resources))]
			Zone19 = 19,
			[Display(Name = "NWUSet_TimeZone_20", ResourceType = typeof(Resources))]
			Zone20 = 20,
			[Display(Name = "NWUSet_TimeZone_21", ResourceType = typeof(Resources))]
			Zone21 = 21,
			[Display(Name = "NWUSet_TimeZone_22", ResourceType = typeof(Resources))]
			Zone22 = 22,
			[Display(Name = "NWUSet_TimeZone_23", ResourceType = typeof(Resources))]
			Zone23 = 23,
			[Display(Name = "NWUSet_TimeZone_24", ResourceType = typeof(Resources))]
			Zone24 = 24,
			[Display(Name = "NWUSet_TimeZone_25", ResourceType = typeof(Resources))]
			Zone25 = 25,
			[Display(Name = "NWUSet_TimeZone_26", ResourceType = typeof(Resources))]
			Zone26 = 26,
			[Display(Name = "NWUSet_TimeZone_27", ResourceType = typeof(Resources))]
			Zone27 = 27,
			[Display(Name = "NWUSet_TimeZone_28", ResourceType = typeof(Resources))]
			Zone28 = 28,
			[Display(Name = "NWUSet_TimeZone_29", ResourceType = typeof(Resources))]
			Zone29 = 29,
			[Display(Name = "NWUSet_TimeZone_30", ResourceType = typeof(Resources))]
			Zone30 = 30,
			[Display(Name = "NWUSet_TimeZone_31", ResourceType = typeof(Resources))]
			Zone31 = 31,
			[Display(Name = "NWUSet_TimeZone_32", ResourceType = typeof(Resources))]
			Zone32 = 32,
			[Display(Name = "NWUSet_TimeZone_33", ResourceType = typeof(Resources))]
			Zone33 = 33,
			[Display(Name = "NWUSet_TimeZone_34", ResourceType = typeof(Resources))]
			Zone34 = 34,
			[Display(Name = "NWUSet_TimeZone_35", ResourceType = typeof(Resources))]
			Zone35 = 35,
			[Display(Name = "NWUSet_TimeZone_36", ResourceType = typeof(Resources))]
			Zone36 = 36,
			[Display(Name = "NWUSet_TimeZone_37", ResourceType = typeof(Resources))]
			Zone37 = 37,
			[Display(Name = "NWUSet_TimeZone_38", ResourceType = typeof(Resources))]
			Zone38 = 38,
			[Display(Name = "NWUSet_TimeZone_39", ResourceType = typeof(Resources))]
			Zone39 = 39,
			[Display(Name = "NWUSet_TimeZone_40", ResourceType = typeof(Resources))]
			Zone40 = 40,
			[Display(Name = "NWUSet_TimeZone_41", ResourceType = typeof(Resources))]
			Zone41 = 41,
			[Display(Name = "NWUSet_TimeZone_42", ResourceType = typeof(Resources))]
			Zone42 = 42,
			/// <summary>
			/// Zone43 is the last member. Casting an integer above 43 gives a value with no name,
			/// no Display attribute and an empty GetName result.
			/// </summary>
			[Display(Name = "NWUSet_TimeZone_43", ResourceType = typeof(Resources))]
			Zone43 = 43
		}

		/// <summary>
		/// Returns the text for a value by reading the Resources property that matches its Display
		/// key.
		/// </summary>
		public static string GetName(EnumTimeZone value)
		{
			// Stays empty for any value that no case matches.
			string no = "";
			// Each case must name the same key as the member's Display attribute, or converted
			// text and GetName text would differ.
			switch (value)
			{
				// NoZone has its own key, NWUSet_TimeZone_None, instead of a numbered one.
				case EnumTimeZone.NoZone: no = Resources.NWUSet_TimeZone_None; break;
				case EnumTimeZone.Zone01: no = Resources.NWUSet_TimeZone_01; break;
				case EnumTimeZone.Zone02: no = Resources.NWUSet_TimeZone_02; break;
				case EnumTimeZone.Zone03: no = Resources.NWUSet_TimeZone_03; break;
				case EnumTimeZone.Zone04: no = Resources.NWUSet_TimeZone_04; break;
				case EnumTimeZone.Zone05: no = Resources.NWUSet_TimeZone_05; break;
				case EnumTimeZone.Zone06: no = Resources.NWUSet_TimeZone_06; break;
				case EnumTimeZone.Zone07: no = Resources.NWUSet_TimeZone_07; break;
				case EnumTimeZone.Zone08: no = Resources.NWUSet_TimeZone_08; break;
				case EnumTimeZone.Zone09: no = Resources.NWUSet_TimeZone_09; break;
				case EnumTimeZone.Zone10: no = Resources.NWUSet_TimeZone_10; break;
				case EnumTimeZone.Zone11: no = Resources.NWUSet_TimeZone_11; break;
				case EnumTimeZone.Zone12: no = Resources.NWUSet_TimeZone_12; break;
				case EnumTimeZone.Zone13: no = Resources.NWUSet_TimeZone_13; break;
				case EnumTimeZone.Zone14: no = Resources.NWUSet_TimeZone_14; break;
				case EnumTimeZone.Zone15: no = Resources.NWUSet_TimeZone_15; break;
				case EnumTimeZone.Zone16: no = Resources.NWUSet_TimeZone_16; break;
				case EnumTimeZone.Zone17: no = Resources.NWUSet_TimeZone_17; break;
				case EnumTimeZone.Zone18: no = Resources.NWUSet_TimeZone_18; break;
				case EnumTimeZone.Zone19: no = Resources.NWUSet_TimeZone_19; break;
				case EnumTimeZone.Zone20: no = Resources.NWUSet_TimeZone_20; break;
				case EnumTimeZone.Zone21: no = Resources.NWUSet_TimeZone_21; break;
				case EnumTimeZone.Zone22: no = Resources.NWUSet_TimeZone_22; break;
				case EnumTimeZone.Zone23: no = Resources.NWUSet_TimeZone_23; break;
				case EnumTimeZone.Zone24: no = Resources.NWUSet_TimeZone_24; break;
				case EnumTimeZone.Zone25: no = Resources.NWUSet_TimeZone_25; break;
				case EnumTimeZone.Zone26: no = Resources.NWUSet_TimeZone_26; break;
				case EnumTimeZone.Zone27: no = Resources.NWUSet_TimeZone_27; break;
				case EnumTimeZone.Zone28: no = Resources.NWUSet_TimeZone_28; break;
				case EnumTimeZone.Zone29: no = Resources.NWUSet_TimeZone_29; break;
				case EnumTimeZone.Zone30: no = Resources.NWUSet_TimeZone_30; break;
				case EnumTimeZone.Zone31: no = Resources.NWUSet_TimeZone_31; break;
				case EnumTimeZone.Zone32: no = Resources.NWUSet_TimeZone_32; break;
				case EnumTimeZone.Zone33: no = Resources.NWUSet_TimeZone_33; break;
				case EnumTimeZone.Zone34: no = Resources.NWUSet_TimeZone_34; break;
				case EnumTimeZone.Zone35: no = Resources.NWUSet_TimeZone_35; break;
				case EnumTimeZone.Zone36: no = Resources.NWUSet_TimeZone_36; break;
				case EnumTimeZone.Zone37: no = Resources.NWUSet_TimeZone_37; break;
				case EnumTimeZone.Zone38: no = Resources.NWUSet_TimeZone_38; break;
				case EnumTimeZone.Zone39: no = Resources.NWUSet_TimeZone_39; break;
				case EnumTimeZone.Zone40: no = Resources.NWUSet_TimeZone_40; break;
				case EnumTimeZone.Zone41: no = Resources.NWUSet_TimeZone_41; break;
				case EnumTimeZone.Zone42: no = Resources.NWUSet_TimeZone_42; break;
				// Last case; together with NoZone the cases cover all 44 members.
				case EnumTimeZone.Zone43: no = Resources.NWUSet_TimeZone_43; break;
				// Values outside 0 to 43, such as (EnumTimeZone)44, land here.
				default: break;
			}
			// Unmatched values return the empty string rather than throwing.
			return no;
		}
	}
}
