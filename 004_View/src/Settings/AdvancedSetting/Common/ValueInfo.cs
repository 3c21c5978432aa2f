using System;

namespace View.Settings.AdvancedSetting.Common
{
	/// <summary>
	/// One setting item: its raw value as the model keeps it, its range and initial value, and
	/// the factor between the raw value and the value shown (ConvertedValue = Value / ConvertPer).
	/// </summary>
	public class ValueInfo
	{
		public ValueInfo(int id, int initValue, int minValue, int maxValue, EnumItemType itemType = EnumItemType.Value,
			int convertPer = 1, bool inhibitInput = false, bool showOnly = false)
		{
			ID = id;
			InitValue = initValue;
			MinValue = minValue;
			MaxValue = maxValue;
			ItemType = itemType;
			ConvertPer = convertPer;
			InhibitInput = inhibitInput;
			ShowOnly = showOnly;
			Value = initValue;
			Name = string.Empty;
			InitValueName = string.Empty;
		}

		/// <summary>項目ID</summary>
		public int ID { get; private set; }

		/// <summary>項目名</summary>
		public string Name { get; set; }

		/// <summary>初期値</summary>
		public int InitValue { get; private set; }

		/// <summary>初期値の表示名</summary>
		public string InitValueName { get; set; }

		/// <summary>最小値（生値）</summary>
		public int MinValue { get; private set; }

		/// <summary>最大値（生値）</summary>
		public int MaxValue { get; private set; }

		/// <summary>項目種別</summary>
		public EnumItemType ItemType { get; private set; }

		/// <summary>生値と表示値の換算係数</summary>
		public int ConvertPer { get; private set; }

		/// <summary>入力禁止</summary>
		public bool InhibitInput { get; private set; }

		/// <summary>表示のみ（送信・照合しない）</summary>
		public bool ShowOnly { get; private set; }

		/// <summary>生値（モデルの値）</summary>
		public int Value { get; set; }

		/// <summary>表示値</summary>
		public double ConvertedValue
		{
			get { return (double)Value / ConvertPer; }
			set { Value = ToValue(value); }
		}

		/// <summary>表示値を生値に換算する</summary>
		public int ToValue(double convertedValue)
		{
			return (int)Math.Round(convertedValue * ConvertPer);
		}

		/// <summary>範囲を確認する項目か</summary>
		public bool IsRangeChecked
		{
			get { return !InhibitInput && !ShowOnly && (ItemType == EnumItemType.Value || ItemType == EnumItemType.Select); }
		}

		/// <summary>生値が範囲内か</summary>
		public bool IsInRange(int value)
		{
			return !IsRangeChecked || (MinValue <= value && value <= MaxValue);
		}

		/// <summary>初期値を変更する</summary>
		public void ChangeInitValue(int initValue)
		{
			InitValue = initValue;
		}

		/// <summary>
		/// An out-of-range value is replaced by the initial value. Returns true when the value was
		/// replaced.
		/// </summary>
		public bool ClearError()
		{
			if (IsInRange(Value))
			{
				return false;
			}
			Value = InitValue;
			return true;
		}
	}
}
