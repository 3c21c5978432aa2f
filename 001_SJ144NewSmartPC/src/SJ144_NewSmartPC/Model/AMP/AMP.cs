using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Model.AMP;

namespace SJ144_NewSmartPC.Model.AMP
{
    public class AMP : IAMP
    {
        /// <summary>
        ///     Property of the AMP type information.
        /// </summary>
        public string AMPType { get; set; } = string.Empty;

        /// <summary>
        ///     Property of the Version information of AMP.
        /// </summary>
        public string AMPVersion { get; set; } = string.Empty;

        /// <summary>
        ///     Property of the serial number information of AMP.
        /// </summary>
        public string AMPSerialNo { get; set; } = string.Empty;

        /// <summary>
        ///     Property of the head type information of connected amplifier.
        /// </summary>
        public string HeadType { get; set; } = string.Empty;

        /// <summary>
        ///     Property of the head version information of connected amplifier.
        /// </summary>
        public string HeadVersion { get; set; } = string.Empty;

        /// <summary>
        ///     Property of the head serial number information of connected amplifier.
        /// </summary>
        public string HeadSerialNo { get; set; } = string.Empty;

        /// <summary>
        ///     Property of the number of banks inside AMP.
        /// </summary>
        public int BankNum { get; set; }

        /// <summary>
        ///     Property of whether the AMP supports analog output.
        /// </summary>
        public bool AnalogSupport { get; set; }

        /// <summary>
        ///     Property of the laser status.
        /// </summary>
        public bool LaserStatus { get; set; }

        /// <summary>
        ///     Property of the Zeroreset status.
        /// </summary>
        public bool ZeroresetStatus { get; set; }

        /// <summary>
        ///     Property of the Zeroreset timing status.
        /// </summary>
        public bool TimingStatus { get; set; }

        /// <summary>
        ///     Property of the Zeroreset reset status.
        /// </summary>
        public bool ResetStatus { get; set; }

        /// <summary>
        ///     Property of the Find Me status.
        /// </summary>
        public bool FindmeStatus { get; set; }

        /// <summary>
        ///     Property of the AMP channel-specific setting values.
        /// </summary>
        public Channel Channel { get; set; }

        /// <summary>
        ///     Property of the number of channels NWU has been set to.
        /// </summary>
        public int ChNum { get; set; }

        /// <summary>
        ///     Property of the array of bank-specific setting values.
        /// </summary>
        public BankSetting[] BankSettingObj { get; set; }

        /// <summary>
        ///     Property of the basic setting value within the AMP.
        /// </summary>
        public BasicSetting BasicSettingObj { get; set; }

        /// <summary>
        ///     Property of the measurement setting value within the AMP.
        /// </summary>
        public MeasurementSetting MeasurementSettingObj { get; set; }

        /// <summary>
        ///     Property of the IO setting value within the AMP.
        /// </summary>
        public IOSetting IOSettingObj { get; set; }

        /// <summary>
        ///     Property of the display setting value within the AMP.
        /// </summary>
        public DisplaySetting DisplaySettingObj { get; set; }

        /// <summary>
        ///     Property of the shortcut setting value within the AMP.
        /// </summary>
        public ShortcutSetting ShortcutSettingObj { get; set; }

        /// <summary>
        ///     Property of Others setting.
        /// </summary>
        public OthersSetting OthersSettingObj { get; set; }

        /// <summary>
        ///     Dictionary to convert the AMP bank setting value to value.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, int>[]? BankDict { get; set; }

        /// <summary>
        ///     Dictionary to convert the AMP basic setting value to value.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, int>? BasicDict { get; set; }

        /// <summary>
        ///     Dictionary to convert the AMP measurement setting value to value.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, int>? MeasurementDict { get; set; }

        /// <summary>
        ///     Dictionary to convert the AMP IO setting value to value.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, int>? IoDict { get; set; }

        /// <summary>
        ///     Dictionary to convert the AMP display setting value to value.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, int>? DisplayDict { get; set; }

        /// <summary>
        ///     Dictionary to convert the AMP shortcut setting value to value.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, int>? ShortcutDict { get; set; }

        /// <summary>
        ///     Dictionary to convert the AMP others setting value to value.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, int>? OthersDict { get; set; }

        /// <summary>
        ///     Maximum number of banks inside AMP.
        /// </summary>
        public const int BANK_NUM = 4;

        /// <summary>
        ///     The value representing NPN for analog enable setting.
        /// </summary>
        public const int ANALOG_ENABLE_NPN = 0;

        /// <summary>
        ///     The value representing PNP for analog enable setting.
        /// </summary>
        public const int ANALOG_ENABLE_PNP = 5;

        /// <summary>
        ///     The value representing laser status as true when true.
        /// </summary>
        public const int LASER_STATUS = 1;

        /// <summary>
        ///     The value representing Zeroreset status as true when true.
        /// </summary>
        public const int ZERORESET_STATUS = 2;

        /// <summary>
        ///     The value representing Zeroreset timing status as true when true.
        /// </summary>
        public const int TIMING_STATUS = 4;

        /// <summary>
        ///     The value representing Zeroreset reset status as true when true.
        /// </summary>
        public const int RESET_STATUS = 8;

        /// <summary>
        ///     The value representing Find Me as true when true.
        /// </summary>
        public const int FINDME_STATUS = 16;

        /// <summary>
        ///     The special value representing a large setting value determined to be intersecting keyLock area.
        /// </summary>
        public const int MAX_SETTING_INTERSECTION = 999999999;

        /// <summary>
        ///     Array of bitmasks to extract required values of the basic setting area.
        /// </summary>
        public static readonly int[] BASIC_MASK = new[] { 0x00, 0x20, 0x40, 0x60 };

        /// <summary>
        ///     Enumeration for index of bank area.
        /// </summary>
        public enum BANKINDEX
        {
            /// <summary>
            ///     Threshold High.
            /// </summary>
            THRESHOLD_HIGH = 0,

            /// <summary>
            ///     Threshold Low.
            /// </summary>
            THRESHOLD_LOW,

            /// <summary>
            ///     ZeroReset Display Value.
            /// </summary>
            ZERORESET_DISPLAY_VALUE,

            /// <summary>
            ///     ZeroReset Level.
            /// </summary>
            ZERORESET_LEVEL,

            /// <summary>
            ///     ZeroReset Flag.
            /// </summary>
            ZERORESET_FLAG,

            /// <summary>
            ///     Analog Output Scaling.
            /// </summary>
            ANALOG_OUTPUT_SCALING,

            /// <summary>
            ///     Analog TH High.
            /// </summary>
            ANALOG_TH_HIGH,

            /// <summary>
            /// Analog TH Low.
            /// </summary>
            ANALOG_TH_LOW,
        }

        /// <summary>
        ///     Enumeration for index of basic area.
        /// </summary>
        public enum BASICINDEX
        {
            /// <summary>
            ///     Measurement Interval.
            /// </summary>
            MEASUREMENT_INTERVAL = 0x80,

            /// <summary>
            ///     Adjustment Operation.
            /// </summary>
            ADJUSTMENT_OPERATION,

            /// <summary>
            ///     Ticknes.
            /// </summary>
            TICKNESS,

            /// <summary>
            ///     Analog Output.
            /// </summary>
            ANALOG_OUTPUT
        }

        /// <summary>
        ///     Enumeration for index of dispay area.
        /// </summary>
        public enum DISPLAYINDEX
        {
            /// <summary>
            ///     Reverse.
            /// </summary>
            REVERSE = 0xC0,

            /// <summary>
            ///     Brightness.
            /// </summary>
            BRIGHTNESS,

            /// <summary>
            ///     Digits.
            /// </summary>
            DIGITS,

            /// <summary>
            ///     Head Display Mode.
            /// </summary>
            HEAD_DISPLAY_MODE,

            /// <summary>
            ///     Startup Display.
            /// </summary>
            STARTUPDISPLAY
        }

        /// <summary>
        ///     Enumeration for index of IO area.
        /// </summary>
        public enum IOINDEX
        {
            /// <summary>
            ///     Output Logic.
            /// </summary>
            OUTPUT_LOGIC = 0xA0,

            /// <summary>
            ///     Hold.
            /// </summary>
            HOLD,

            /// <summary>
            ///     Self-Trigger Level.
            /// </summary>
            SELF_TRIGGER_LEVEL,

            /// <summary>
            ///     Timer Mode.
            /// </summary>
            TIMER_MODE,

            /// <summary>
            ///     Timer Time.
            /// </summary>
            TIMER_TIME,

            /// <summary>
            ///     Hysterisis Width.
            /// </summary>
            HYSTERISIS_WIDTH,

            /// <summary>
            ///     Input Switch Type.
            /// </summary>
            INPUT_SWITCH_TYPE,

            /// <summary>
            ///     Outer Input.
            /// </summary>
            OUTER_INPUT,

            /// <summary>
            ///     ZeroReset Memory.
            /// </summary>
            ZERORESET_MEMORY,

            /// <summary>
            ///     Synchronization .
            /// </summary>
            SYNCHRONIZATION,

            /// <summary>
            ///     Keep Function.
            /// </summary>
            KEEP_FUNCTION,

            /// <summary>
            ///     Keep Count.
            /// </summary>
            KEEP_COUNT,

            /// <summary>
            ///     Nonmeasurement Output Level 5V.
            /// </summary>
            NONMEASUREMENT_OUTPUT_LEVEL_5V,

            /// <summary>
            ///     Nonmeasurement Output Level 1.5V.
            /// </summary>
            NONMEASUREMENT_OUTPUT_LEVEL_1_5V,

            /// <summary>
            ///     Nonmeasurement Output Level 0.5V.
            /// </summary>
            NONMEASUREMENT_OUTPUT_LEVEL_0_5V,

            /// <summary>
            ///     Nonmeasurement Output Level 4-20mA.
            /// </summary>
            NONMEASUREMENT_OUTPUT_LEVEL_4_20MA
        }

        /// <summary>
        ///     Enumeration for index of measurement area.
        /// </summary>
        public enum MEASUREMENTINDEX
        {
            /// <summary>
            ///     Average Count.
            /// </summary>
            AVERAGE_TIMES = 0x90,

            /// <summary>
            ///     Measurement Scaling.
            /// </summary>
            MEASUREMENT_SCALING,

            /// <summary>
            ///     Display Before Scaling 1.
            /// </summary>
            DISPLAY_BEFORE_SCALING1,

            /// <summary>
            ///     Display After Scaling 1.
            /// </summary>
            DISPLAY_AFTER_SCALING1,

            /// <summary>
            ///     Display Before Scaling 2.
            /// </summary>
            DISPLAY_BEFORE_SCALING2,

            /// <summary>
            ///     Display After Scaling 2.
            /// </summary>
            DISPLAY_AFTER_SCALING2,

            /// <summary>
            ///     Detection Surface.
            /// </summary>
            DETECTION_SURFACE,

            /// <summary>
            ///     Measure Inc Dec Direction.
            /// </summary>
            MEASURE_INCDEC_DIRECTION,

            /// <summary>
            ///     Differentation.
            /// </summary>
            DIFFERENCIAL,

            /// <summary>
            ///     Differentation Cycle.
            /// </summary>
            DIFFERENCIAL_CYCLE
        }

        /// <summary>
        ///     Enumeration for index of others area.
        /// </summary>
        public enum OTHERSINDEX
        {
            /// <summary>
            ///     STATUS.
            /// </summary>
            STATUS = 0xE0,

            /// <summary>
            ///     LANGUAGE.
            /// </summary>
            LANGUAGE
        }

        /// <summary>
        ///     Enumeration for index of shortcut area.
        /// </summary>
        public enum SHORTCUTINDEX
        {
            /// <summary>
            ///     Bank No. Setting.
            /// </summary>
            BANKNO = 0xCA,

            /// <summary>
            ///     Key Lock.
            /// </summary>
            KEYLOCK,

            /// <summary>
            ///     Keylock Setting Item.
            /// </summary>
            SETTING_INTERSECTION
        }

        /// <summary>
        ///     Constructor of the amplifier related setting initialization.
        /// </summary>
        public AMP()
        {
            // All defaults live in Init, so that calling Init later resets an existing instance to
            // the same state a new one has.
            Init();
        }

        /// <summary>
        ///     The method to initialize the amplifier related setting.
        /// </summary>
        public void Init()
        {
            // Init replaces every nested settings object and dictionary with a new instance. Any
            // outside references to the previous objects stop tracking this AMP.
            AMPType = string.Empty;
            AMPVersion = string.Empty;
            AMPSerialNo = string.Empty;
            HeadType = string.Empty;
            HeadVersion = string.Empty;
            HeadSerialNo = string.Empty;

            // BankNum is assigned before the bank arrays are sized from it, so this order must be
            // kept.
            BankNum = BANK_NUM;
            AnalogSupport = false;

            // The laser defaults to on, while every other status flag defaults to off.
            LaserStatus = true;
            ZeroresetStatus = false;
            TimingStatus = false;
            ResetStatus = false;
            FindmeStatus = false;

            // The channel count defaults to 1.
            ChNum = 1;

            MeasurementSettingObj = new MeasurementSetting();
            IOSettingObj = new IOSetting();
            DisplaySettingObj = new DisplaySetting();
            BasicSettingObj = new BasicSetting();
            ShortcutSettingObj = new ShortcutSetting();
            OthersSettingObj = new OthersSetting();

            BankSettingObj = new BankSetting[BankNum];

            for (var i = 0; i < BankNum; i++)
            {
                BankSettingObj[i] = new BankSetting();
            }

            Channel = new Channel();

            // XmlIgnore keeps these dictionaries out of serialized output. XmlSerializer builds
            // objects through the parameterless constructor, so this Init rebuilds them on load.
            BankDict = new Dictionary<string, int>[BankNum];

            for (var i = 0; i < BankNum; i++)
            {
                // Each bank gets its own dictionary instance, so an edit to one bank's map leaves
                // the other banks unchanged. Keys are the enum member names and values are their
                // numbers, for example "THRESHOLD_LOW" maps to 1.
                BankDict[i] = Enum.GetValues(typeof(BANKINDEX)).Cast<BANKINDEX>().ToDictionary(k => k.ToString(),
                    v => (int) v);
            }

            // ToDictionary throws on a duplicate key. Enum member names are unique, so each map
            // has one entry per member.
            BasicDict = Enum.GetValues(typeof(BASICINDEX)).Cast<BASICINDEX>().ToDictionary(k => k.ToString(),
                v => (int) v);
            // Members without explicit values count up from the first one, so measurement runs
            // from 0x90 (AVERAGE_TIMES) to 0x99 (DIFFERENCIAL_CYCLE).
            MeasurementDict = Enum.GetValues(typeof(MEASUREMENTINDEX)).Cast<MEASUREMENTINDEX>().ToDictionary(
                k => k.ToString(), v => (int) v);
            // IO indexes run from 0xA0 (OUTPUT_LOGIC) to 0xAF
            // (NONMEASUREMENT_OUTPUT_LEVEL_4_20MA).
            IoDict = Enum.GetValues(typeof(IOINDEX)).Cast<IOINDEX>().ToDictionary(k => k.ToString(), v => (int) v);
            // Display indexes run from 0xC0 to 0xC4, for example DIGITS maps to 0xC2.
            DisplayDict =
                Enum.GetValues(typeof(DISPLAYINDEX)).Cast<DISPLAYINDEX>()
                    .ToDictionary(k => k.ToString(), v => (int) v);
            // Shortcut indexes start at 0xCA and run to 0xCC (SETTING_INTERSECTION), just past the
            // display range.
            ShortcutDict =
                Enum.GetValues(typeof(SHORTCUTINDEX)).Cast<SHORTCUTINDEX>()
                    .ToDictionary(k => k.ToString(), v => (int) v);
            // Others indexes are 0xE0 (STATUS) and 0xE1 (LANGUAGE).
            OthersDict =
                Enum.GetValues(typeof(OTHERSINDEX)).Cast<OTHERSINDEX>()
                    .ToDictionary(k => k.ToString(), v => (int) v);
        }

        /// <summary>
        ///     Method for deep copying this class.
        /// </summary>
        /// <returns>Copied class.</returns>
        public AMP DeepCopy()
        {
            // MemberwiseClone copies references. Strings and the lookup dictionaries, BankDict
            // included, stay shared with the original, and only the objects reassigned below
            // become independent copies.
            var clonedClass = (AMP) MemberwiseClone();

            if (BankSettingObj != null)
            {
                // The copy always gets BANK_NUM (4) banks and reads that many from the source.
                // BankSettingObj must therefore hold at least 4 non-null entries, or indexing and
                // DeepCopy fail.
                clonedClass.BankSettingObj = new BankSetting[BANK_NUM];

                for (var i = 0; i < BANK_NUM; i++)
                {
                    clonedClass.BankSettingObj[i] = new BankSetting();
                    clonedClass.BankSettingObj[i] = BankSettingObj[i].DeepCopy();
                }
            }

            // A null section in the source stays null in the copy, because the cloned reference is
            // left as it is.
            if (BasicSettingObj != null)
            {
                clonedClass.BasicSettingObj = new BasicSetting();
                clonedClass.BasicSettingObj = BasicSettingObj.DeepCopy();
            }

            if (MeasurementSettingObj != null)
            {
                clonedClass.MeasurementSettingObj = new MeasurementSetting();
                clonedClass.MeasurementSettingObj = MeasurementSettingObj.DeepCopy();
            }

            if (IOSettingObj != null)
            {
                clonedClass.IOSettingObj = new IOSetting();
                clonedClass.IOSettingObj = IOSettingObj.DeepCopy();
            }

            if (DisplaySettingObj != null)
            {
                clonedClass.DisplaySettingObj = new DisplaySetting();
                clonedClass.DisplaySettingObj = DisplaySettingObj.DeepCopy();
            }

            if (ShortcutSettingObj != null)
            {
                clonedClass.ShortcutSettingObj = new ShortcutSetting();
                clonedClass.ShortcutSettingObj = ShortcutSettingObj.DeepCopy();
            }

            if (OthersSettingObj != null)
            {
                clonedClass.OthersSettingObj = new OthersSetting();
                clonedClass.OthersSettingObj = OthersSettingObj.DeepCopy();
            }

            // The channel is copied the same way, so changing the copy's Unit leaves the original
            // unchanged.
            if (Channel != null)
            {
                clonedClass.Channel = new Channel();
                clonedClass.Channel = Channel.DeepCopy();
            }

            return clonedClass;
        }
    }
}
