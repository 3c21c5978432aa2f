/*
 * Turns numeric setting identifiers into display text, in English or Japanese, for master
 * settings, port settings, their selectable values and a set of section headers. The constructor
 * copies each of the five object[,] row tables into its own string-keyed Dictionary, building each
 * key from the row's identifying columns plus its language. Each public getter rebuilds the same
 * key from its arguments and the current Language, then looks it up through findItem. A failed
 * lookup does not throw: the getter returns a string built from its inputs instead. Language is
 * the only mutable state and is read on every call, so switching it takes effect on the next
 * lookup.
 */
using System.Collections.Generic;

namespace WordsManagement
{
    /// <summary>
    /// Each instance builds its own five dictionaries in the constructor and only reads them
    /// afterwards, so every getter can be used as soon as construction returns. Both languages are
    /// loaded up front, so changing Language never needs a reload.
    /// </summary>
    public class WordsManagement
    {
        #region プロパティ

        /// <summary>
        /// Part of every lookup key, so only values that have rows in the tables (English and
        /// Japanese here) ever match. Any other EnumLanguage value makes every getter fall back to
        /// its input-derived text. The setter does no checking.
        /// </summary>
        public EnumLanguage Language { get; set; }

        #endregion

        #region フィールド

        // マスター設定値名称
        private readonly object[,] _masterItemName = {
{ 1, 0, EnumLanguage.English,                    "IO-Link master parameters reset" },
{ 2, 0, EnumLanguage.English,                    "Network type" },
{ 3, 0, EnumLanguage.English,                    "Network Number" },
{ 4, 0, EnumLanguage.English,                    "Display brightness" },
{ 5, 0, EnumLanguage.English,                    "Language" },
{ 6, 0, EnumLanguage.English,                    "Time zone -UTC-" },
{ 8, 0, EnumLanguage.English,                    "User tag name of this IO-Link master unit" },
{ 9, 0, EnumLanguage.English,                    "I/O batch setting" },
{ 42, 0, EnumLanguage.English,                   "Process data words auto allocation" },
{ 44, 0, EnumLanguage.English,                   "Timestamp" },
{ 60, 0, EnumLanguage.English,                   "System program version of IO-Link master unit" },
{ 61, 0, EnumLanguage.English,                   "Total operation hours of IO-Link master unit" },
{ 62, 0, EnumLanguage.English,                   "Display drive time" },
{ 63, 0, EnumLanguage.English,                   "I/O power supply voltage" },
{ 64, 0, EnumLanguage.English,                   "Internal temperature" },
{ 65, 0, EnumLanguage.English,                   "Network time" },
{ 66, 0, EnumLanguage.English,                   "Network communication cycle" },
{ 67, 0, EnumLanguage.English,                   "Network timeout time" },
{ 80, 0, EnumLanguage.English,                   "Default gateway" },
{ 81, 0, EnumLanguage.English,                   "Subnet mask" },
{ 82, 0, EnumLanguage.English,                   "IP address" },
{ 83, 0, EnumLanguage.English,                   "IE TSN Class setting" },
{ 262, 1, EnumLanguage.English,                  "Master parameter write lock" },
{ 262, 2, EnumLanguage.English,                  "Device set value write lock" },
{ 262, 3, EnumLanguage.English,                  "Event/error clear operation lock" },
{ 262, 4, EnumLanguage.English,                  "All button operation lock" },
{ 1, 0, EnumLanguage.Japanese,                   "マスター設定値初期化" },
{ 2, 0, EnumLanguage.Japanese,                   "ネットワーク種類" },
{ 3, 0, EnumLanguage.Japanese,                   "ネットワーク番号" },
{ 4, 0, EnumLanguage.Japanese,                   "ディスプレイ輝度" },
{ 5, 0, EnumLanguage.Japanese,                   "言語選択" },
{ 6, 0, EnumLanguage.Japanese,                   "時差" },
{ 8, 0, EnumLanguage.Japanese,                   "本体タグ名称" },
{ 9, 0, EnumLanguage.Japanese,                   "I/O 機能一括変更" },
{ 42, 0, EnumLanguage.Japanese,                  "プロセスデータ自動割付実行" },
{ 44, 0, EnumLanguage.Japanese,                  "時刻情報割付" },
{ 60, 0, EnumLanguage.Japanese,                  "バージョン番号" },
{ 61, 0, EnumLanguage.Japanese,                  "稼働時間" },
{ 62, 0, EnumLanguage.Japanese,                  "ディスプレイ駆動時間" },
{ 63, 0, EnumLanguage.Japanese,                  "I/O電源電圧" },
{ 64, 0, EnumLanguage.Japanese,                  "内部温度" },
{ 65, 0, EnumLanguage.Japanese,                  "ネットワーク時刻" },
{ 66, 0, EnumLanguage.Japanese,                  "ネットワーク通信周期" },
{ 67, 0, EnumLanguage.Japanese,                  "ネットワークタイムアウト時間" },
{ 80, 0, EnumLanguage.Japanese,                  "デフォルトゲートウェイ" },
{ 81, 0, EnumLanguage.Japanese,                  "サブネットマスク" },
{ 82, 0, EnumLanguage.Japanese,                  "IPアドレス" },
{ 83, 0, EnumLanguage.Japanese,                  "IE TSN Class設定" },
{ 262, 1, EnumLanguage.Japanese,                 "マスター設定値書き込みロック" },
{ 262, 2, EnumLanguage.Japanese,                 "デバイス設定値書き込みロック" },
{ 262, 3, EnumLanguage.Japanese,                 "イベント/エラークリア操作ロック" },
{ 262, 4, EnumLanguage.Japanese,                 "全ボタン操作ロック" },
        };

        // マスター設定値
        private readonly object[,] _masterValueName = {
{ 1, 0, 0, EnumLanguage.English,                    "No" },
{ 1, 0, 1, EnumLanguage.English,                    "IO-Link" },
{ 1, 0, 2, EnumLanguage.English,                    "pnp nput" },
{ 1, 0, 3, EnumLanguage.English,                    "npn input" },
{ 1, 0, 4, EnumLanguage.English,                    "PNP output" },
{ 1, 0, 5, EnumLanguage.English,                    "NPN output" },
{ 1, 0, 6, EnumLanguage.English,                    "Not used" },
{ 1, 0, 7, EnumLanguage.English,                    "Delete IODD" },
{ 1, 0, 8, EnumLanguage.English,                    "Factory defaults" },
{ 1, 0, 9, EnumLanguage.English,                    "Done" },
{ 1, 0, 0, EnumLanguage.Japanese,                   "いいえ" },
{ 1, 0, 1, EnumLanguage.Japanese,                   "IO-Link" },
{ 1, 0, 2, EnumLanguage.Japanese,                   "pnp入力" },
{ 1, 0, 3, EnumLanguage.Japanese,                   "npn入力" },
{ 1, 0, 4, EnumLanguage.Japanese,                   "PNP出力" },
{ 1, 0, 5, EnumLanguage.Japanese,                   "NPN出力" },
{ 1, 0, 6, EnumLanguage.Japanese,                   "未使用" },
{ 1, 0, 7, EnumLanguage.Japanese,                   "IODD削除" },
{ 1, 0, 8, EnumLanguage.Japanese,                   "工場出荷時" },
{ 1, 0, 9, EnumLanguage.Japanese,                   "完了" },
{ 2, 0, 0, EnumLanguage.English,                    "CC-Link IE Field" },
{ 2, 0, 1, EnumLanguage.English,                    "CC-Link IE TSN" },
{ 2, 0, 2, EnumLanguage.English,                    "EtherNet/IP" },
{ 2, 0, 3, EnumLanguage.English,                    "EtherCAT" },
{ 2, 0, 4, EnumLanguage.English,                    "PROFINET" },
{ 2, 0, 5, EnumLanguage.English,                    "Ethernet & Modbus/TCP" },
{ 2, 0, 6, EnumLanguage.English,                    "CC-Link IE Field Basic" },
{ 2, 0, 0, EnumLanguage.Japanese,                   "CC-Link IE Field" },
{ 2, 0, 1, EnumLanguage.Japanese,                   "CC-Link IE TSN" },
{ 2, 0, 2, EnumLanguage.Japanese,                   "EtherNet/IP" },
{ 2, 0, 3, EnumLanguage.Japanese,                   "EtherCAT" },
{ 2, 0, 4, EnumLanguage.Japanese,                   "PROFINET" },
{ 2, 0, 5, EnumLanguage.Japanese,                   "Ethernet & Modbus/TCP" },
{ 2, 0, 6, EnumLanguage.Japanese,                   "CC-Link IE Field Basic" },
{ 5, 0, 0, EnumLanguage.English,                    "English" },
{ 5, 0, 1, EnumLanguage.English,                    "Japanese" },
{ 5, 0, 2, EnumLanguage.English,                    "German" },
{ 5, 0, 3, EnumLanguage.English,                    "Simplified Chinese" },
{ 5, 0, 4, EnumLanguage.English,                    "French" },
{ 5, 0, 5, EnumLanguage.English,                    "Spanish" },
{ 5, 0, 6, EnumLanguage.English,                    "Portuguese" },
{ 5, 0, 7, EnumLanguage.English,                    "Italian" },
{ 5, 0, 9, EnumLanguage.English,                    "Korean" },
{ 5, 0, 10, EnumLanguage.English,                   "Traditional Chinese" },
{ 5, 0, 0, EnumLanguage.Japanese,                   "英語" },
{ 5, 0, 1, EnumLanguage.Japanese,                   "日本語" },
{ 5, 0, 2, EnumLanguage.Japanese,                   "ドイツ語" },
{ 5, 0, 3, EnumLanguage.Japanese,                   "簡体字" },
{ 5, 0, 4, EnumLanguage.Japanese,                   "フランス語" },
{ 5, 0, 5, EnumLanguage.Japanese,                   "スペイン語" },
{ 5, 0, 6, EnumLanguage.Japanese,                   "ポルトガル語" },
{ 5, 0, 7, EnumLanguage.Japanese,                   "イタリア語" },
{ 5, 0, 9, EnumLanguage.Japanese,                   "韓国語" },
{ 5, 0, 10, EnumLanguage.Japanese,                  "繁体字" },
{ 9, 0, 0, EnumLanguage.English,                    "No" },
{ 9, 0, 1, EnumLanguage.English,                    "IO-Link" },
{ 9, 0, 2, EnumLanguage.English,                    "pnp input" },
{ 9, 0, 3, EnumLanguage.English,                    "npn input" },
{ 9, 0, 4, EnumLanguage.English,                    "PNP output" },
{ 9, 0, 5, EnumLanguage.English,                    "NPN output" },
{ 9, 0, 6, EnumLanguage.English,                    "Not used" },
{ 9, 0, 0, EnumLanguage.Japanese,                   "いいえ" },
{ 9, 0, 1, EnumLanguage.Japanese,                   "IO-Link" },
{ 9, 0, 2, EnumLanguage.Japanese,                   "pnp入力" },
{ 9, 0, 3, EnumLanguage.Japanese,                   "npn入力" },
{ 9, 0, 4, EnumLanguage.Japanese,                   "PNP出力" },
{ 9, 0, 5, EnumLanguage.Japanese,                   "NPN出力" },
{ 9, 0, 6, EnumLanguage.Japanese,                   "未使用" },
{ 42, 0, 0, EnumLanguage.English,                   "No" },
{ 42, 0, 1, EnumLanguage.English,                   "Yes" },
{ 42, 0, 2, EnumLanguage.English,                   "Done" },
{ 42, 0, 0, EnumLanguage.Japanese,                  "いいえ" },
{ 42, 0, 1, EnumLanguage.Japanese,                  "はい" },
{ 42, 0, 2, EnumLanguage.Japanese,                  "完了" },
{ 44, 0, 0, EnumLanguage.English,                   "No" },
{ 44, 0, 1, EnumLanguage.English,                   "Serial" },
{ 44, 0, 2, EnumLanguage.English,                   "Time" },
{ 44, 0, 3, EnumLanguage.English,                   "Serial + Parity" },
{ 44, 0, 4, EnumLanguage.English,                   "Time + Parity" },
{ 44, 0, 0, EnumLanguage.Japanese,                  "いいえ" },
{ 44, 0, 1, EnumLanguage.Japanese,                  "シリアル時刻" },
{ 44, 0, 2, EnumLanguage.Japanese,                  "西暦BCD" },
{ 44, 0, 3, EnumLanguage.Japanese,                  "シリアル＋パリティ" },
{ 44, 0, 4, EnumLanguage.Japanese,                  "西暦＋パリティ" },
{ 83, 0, 0, EnumLanguage.English,                   "Class B" },
{ 83, 0, 1, EnumLanguage.English,                   "Class A 1G" },
{ 83, 0, 2, EnumLanguage.English,                   "Class A 100M" },
{ 83, 0, 0, EnumLanguage.Japanese,                  "Class B" },
{ 83, 0, 1, EnumLanguage.Japanese,                  "Class A 1G" },
{ 83, 0, 2, EnumLanguage.Japanese,                  "Class A 100M" },
{ 262, 1, 0, EnumLanguage.English,                  "Lock OFF" },
{ 262, 1, 1, EnumLanguage.English,                  "Lock ON" },
{ 262, 2, 0, EnumLanguage.English,                  "Lock OFF" },
{ 262, 2, 1, EnumLanguage.English,                  "Lock ON" },
{ 262, 3, 0, EnumLanguage.English,                  "Lock OFF" },
{ 262, 3, 1, EnumLanguage.English,                  "Lock ON" },
{ 262, 4, 0, EnumLanguage.English,                  "Lock OFF" },
{ 262, 4, 1, EnumLanguage.English,                  "Lock ON" },
{ 262, 1, 0, EnumLanguage.Japanese,                 "ロックOFF" },
{ 262, 1, 1, EnumLanguage.Japanese,                 "ロックON" },
{ 262, 2, 0, EnumLanguage.Japanese,                 "ロックOFF" },
{ 262, 2, 1, EnumLanguage.Japanese,                 "ロックON" },
{ 262, 3, 0, EnumLanguage.Japanese,                 "ロックOFF" },
{ 262, 3, 1, EnumLanguage.Japanese,                 "ロックON" },
{ 262, 4, 0, EnumLanguage.Japanese,                 "ロックOFF" },
{ 262, 4, 1, EnumLanguage.Japanese,                 "ロックON" },
        };

        // ポート設定値名称
        private readonly object[,] _portItemName = {
{ 10, 0, EnumLanguage.English,                "I/O setting" },
{ 11, 0, EnumLanguage.English,                "Input filter time" },
{ 12, 0, EnumLanguage.English,                "Input hold time" },
{ 13, 0, EnumLanguage.English,                "IO-Link and network error handling" },
{ 16, 0, EnumLanguage.English,                "Bit assignment of Process input data" },
{ 17, 0, EnumLanguage.English,                "Input port to output" },
{ 18, 0, EnumLanguage.English,                "Pulse input" },
{ 19, 0, EnumLanguage.English,                "Input inversion" },
{ 21, 0, EnumLanguage.English,                "I/O synchronization" },
{ 22, 0, EnumLanguage.English,                "Lowest frequency" },
{ 29, 0, EnumLanguage.English,                "Device ID" },
{ 30, 0, EnumLanguage.English,                "Device validation" },
{ 31, 0, EnumLanguage.English,                "Automatic device parameter backup" },
{ 32, 0, EnumLanguage.English,                "Device parameter backup/restoration" },
{ 33, 0, EnumLanguage.English,                "Conditions for applying IODD data" },
{ 40, 0, EnumLanguage.English,                "Process input data words allocation" },
{ 41, 0, EnumLanguage.English,                "Process output data words allocation" },
{ 43, 0, EnumLanguage.English,                "Process data LSB/MSB" },
{ 51, 0, EnumLanguage.English,                "IO-Link cycle time -Process value-" },
{ 52, 0, EnumLanguage.English,                "IO-Link transmission rate" },
{ 53, 0, EnumLanguage.English,                "IO-Link communication error" },
{ 54, 0, EnumLanguage.English,                "ISDU checksum error" },
{ 55, 0, EnumLanguage.English,                "IO-Link transmission rate error" },
{ 56, 0, EnumLanguage.English,                "IO-Link signal width error" },
{ 57, 0, EnumLanguage.English,                "IO-Link communication mode" },
{ 58, 0, EnumLanguage.English,                "Storage backup time" },
{ 10, 0, EnumLanguage.Japanese,               "I/O 機能設定" },
{ 11, 0, EnumLanguage.Japanese,               "入力フィルタ時間" },
{ 12, 0, EnumLanguage.Japanese,               "入力保持時間" },
{ 13, 0, EnumLanguage.Japanese,               "IO-Link通信／ネットワークエラー時入出力" },
{ 16, 0, EnumLanguage.Japanese,               "プロセス入力データビット位置" },
{ 17, 0, EnumLanguage.Japanese,               "転送元入力チャンネル" },
{ 18, 0, EnumLanguage.Japanese,               "パルス入力" },
{ 19, 0, EnumLanguage.Japanese,               "入力反転" },
{ 21, 0, EnumLanguage.Japanese,               "I/O同期動作" },
{ 22, 0, EnumLanguage.Japanese,               "最低周波数" },
{ 29, 0, EnumLanguage.Japanese,               "デバイスID" },
{ 30, 0, EnumLanguage.Japanese,               "デバイス照合" },
{ 31, 0, EnumLanguage.Japanese,               "設定値の自動ストレージ" },
{ 32, 0, EnumLanguage.Japanese,               "設定値のバックアップ／リストア" },
{ 33, 0, EnumLanguage.Japanese,               "IODDインストールデータ優先" },
{ 40, 0, EnumLanguage.Japanese,               "プロセス入力データ割付ワード数" },
{ 41, 0, EnumLanguage.Japanese,               "プロセス出力データ割付ワード数" },
{ 43, 0, EnumLanguage.Japanese,               "プロセスデータ並び" },
{ 51, 0, EnumLanguage.Japanese,               "実際のサイクルタイム" },
{ 52, 0, EnumLanguage.Japanese,               "通信速度" },
{ 53, 0, EnumLanguage.Japanese,               "IO-Link通信エラー回数" },
{ 54, 0, EnumLanguage.Japanese,               "ISDUチェックサムエラー回数" },
{ 55, 0, EnumLanguage.Japanese,               "IO-Linkデバイス通信速度誤差" },
{ 56, 0, EnumLanguage.Japanese,               "IO-Linkデバイス通信信号幅誤差" },
{ 57, 0, EnumLanguage.Japanese,               "通信モード" },
{ 58, 0, EnumLanguage.Japanese,               "ストレージバックアップ時刻" },
        };

        // ポート設定値
        private readonly object[,] _portValueName = {
{ 10, 0, 0, EnumLanguage.English,               "IO-Link" },
{ 10, 0, 1, EnumLanguage.English,               "pnp input" },
{ 10, 0, 2, EnumLanguage.English,               "npn input" },
{ 10, 0, 3, EnumLanguage.English,               "PNP output" },
{ 10, 0, 4, EnumLanguage.English,               "NPN output" },
{ 10, 0, 5, EnumLanguage.English,               "Unused" },
{ 10, 0, 0, EnumLanguage.Japanese,              "IO-Link" },
{ 10, 0, 1, EnumLanguage.Japanese,              "pnp入力" },
{ 10, 0, 2, EnumLanguage.Japanese,              "npn入力" },
{ 10, 0, 3, EnumLanguage.Japanese,              "PNP出力" },
{ 10, 0, 4, EnumLanguage.Japanese,              "NPN出力" },
{ 10, 0, 5, EnumLanguage.Japanese,              "未使用" },
{ 11, 0, 0, EnumLanguage.English,               "None" },
{ 11, 0, 1, EnumLanguage.English,               "0.1ms" },
{ 11, 0, 2, EnumLanguage.English,               "1ms" },
{ 11, 0, 3, EnumLanguage.English,               "5ms" },
{ 11, 0, 4, EnumLanguage.English,               "10ms" },
{ 11, 0, 5, EnumLanguage.English,               "20ms" },
{ 11, 0, 0, EnumLanguage.Japanese,              "なし" },
{ 11, 0, 1, EnumLanguage.Japanese,              "0.1ms" },
{ 11, 0, 2, EnumLanguage.Japanese,              "1ms" },
{ 11, 0, 3, EnumLanguage.Japanese,              "5ms" },
{ 11, 0, 4, EnumLanguage.Japanese,              "10ms" },
{ 11, 0, 5, EnumLanguage.Japanese,              "20ms" },
{ 12, 0, 0, EnumLanguage.English,               "None" },
{ 12, 0, 1, EnumLanguage.English,               "1ms" },
{ 12, 0, 2, EnumLanguage.English,               "15ms" },
{ 12, 0, 3, EnumLanguage.English,               "100ms" },
{ 12, 0, 0, EnumLanguage.Japanese,              "なし" },
{ 12, 0, 1, EnumLanguage.Japanese,              "1ms" },
{ 12, 0, 2, EnumLanguage.Japanese,              "15ms" },
{ 12, 0, 3, EnumLanguage.Japanese,              "100ms" },
{ 13, 0, 0, EnumLanguage.English,               "Clear" },
{ 13, 0, 1, EnumLanguage.English,               "Input hold" },
{ 13, 0, 2, EnumLanguage.English,               "Output hold" },
{ 13, 0, 3, EnumLanguage.English,               "All hold" },
{ 13, 0, 4, EnumLanguage.English,               "Clear even stopped" },
{ 13, 0, 5, EnumLanguage.English,               "Input hold output clear stopped" },
{ 13, 0, 0, EnumLanguage.Japanese,              "クリア" },
{ 13, 0, 1, EnumLanguage.Japanese,              "入力保持" },
{ 13, 0, 2, EnumLanguage.Japanese,              "出力保持" },
{ 13, 0, 3, EnumLanguage.Japanese,              "入出力保持" },
{ 13, 0, 4, EnumLanguage.Japanese,              "クリア(STOP時も)" },
{ 13, 0, 5, EnumLanguage.Japanese,              "入力保持(STOP時出力クリア)" },
{ 17, 0, 0, EnumLanguage.English,               "None" },
{ 17, 0, 1, EnumLanguage.English,               "0" },
{ 17, 0, 2, EnumLanguage.English,               "1" },
{ 17, 0, 3, EnumLanguage.English,               "2" },
{ 17, 0, 4, EnumLanguage.English,               "3" },
{ 17, 0, 5, EnumLanguage.English,               "4" },
{ 17, 0, 6, EnumLanguage.English,               "5" },
{ 17, 0, 7, EnumLanguage.English,               "6" },
{ 17, 0, 8, EnumLanguage.English,               "7" },
{ 17, 0, 9, EnumLanguage.English,               "8" },
{ 17, 0, 10, EnumLanguage.English,              "9" },
{ 17, 0, 11, EnumLanguage.English,              "10" },
{ 17, 0, 12, EnumLanguage.English,              "11" },
{ 17, 0, 13, EnumLanguage.English,              "12" },
{ 17, 0, 14, EnumLanguage.English,              "13" },
{ 17, 0, 15, EnumLanguage.English,              "14" },
{ 17, 0, 16, EnumLanguage.English,              "15" },
{ 17, 0, 0, EnumLanguage.Japanese,              "なし" },
{ 17, 0, 1, EnumLanguage.Japanese,              "0" },
{ 17, 0, 2, EnumLanguage.Japanese,              "1" },
{ 17, 0, 3, EnumLanguage.Japanese,              "2" },
{ 17, 0, 4, EnumLanguage.Japanese,              "3" },
{ 17, 0, 5, EnumLanguage.Japanese,              "4" },
{ 17, 0, 6, EnumLanguage.Japanese,              "5" },
{ 17, 0, 7, EnumLanguage.Japanese,              "6" },
{ 17, 0, 8, EnumLanguage.Japanese,              "7" },
{ 17, 0, 9, EnumLanguage.Japanese,              "8" },
{ 17, 0, 10, EnumLanguage.Japanese,             "9" },
{ 17, 0, 11, EnumLanguage.Japanese,             "10" },
{ 17, 0, 12, EnumLanguage.Japanese,             "11" },
{ 17, 0, 13, EnumLanguage.Japanese,             "12" },
{ 17, 0, 14, EnumLanguage.Japanese,             "13" },
{ 17, 0, 15, EnumLanguage.Japanese,             "14" },
{ 17, 0, 16, EnumLanguage.Japanese,             "15" },
{ 18, 0, 0, EnumLanguage.English,               "None" },
{ 18, 0, 1, EnumLanguage.English,               "ABZ" },
{ 18, 0, 2, EnumLanguage.English,               "AB" },
{ 18, 0, 3, EnumLanguage.English,               "Single" },
{ 18, 0, 4, EnumLanguage.English,               "Frequency" },
{ 18, 0, 5, EnumLanguage.English,               "High Response" },
{ 18, 0, 0, EnumLanguage.Japanese,              "なし" },
{ 18, 0, 1, EnumLanguage.Japanese,              "ABZ" },
{ 18, 0, 2, EnumLanguage.Japanese,              "AB" },
{ 18, 0, 3, EnumLanguage.Japanese,              "単相" },
{ 18, 0, 4, EnumLanguage.Japanese,              "周波数" },
{ 18, 0, 5, EnumLanguage.Japanese,              "高応答" },
{ 19, 0, 0, EnumLanguage.English,               "No" },
{ 19, 0, 1, EnumLanguage.English,               "Inversion" },
{ 19, 0, 0, EnumLanguage.Japanese,              "なし" },
{ 19, 0, 1, EnumLanguage.Japanese,              "反転" },
{ 22, 0, 0, EnumLanguage.English,               "27.2Hz" },
{ 22, 0, 1, EnumLanguage.English,               "13.6Hz" },
{ 22, 0, 2, EnumLanguage.English,               "6.8Hz" },
{ 22, 0, 3, EnumLanguage.English,               "3.4Hz" },
{ 22, 0, 4, EnumLanguage.English,               "1.7Hz" },
{ 22, 0, 0, EnumLanguage.Japanese,              "27.2Hz" },
{ 22, 0, 1, EnumLanguage.Japanese,              "13.6Hz" },
{ 22, 0, 2, EnumLanguage.Japanese,              "6.8Hz" },
{ 22, 0, 3, EnumLanguage.Japanese,              "3.4Hz" },
{ 22, 0, 4, EnumLanguage.Japanese,              "1.7Hz" },
{ 30, 0, 0, EnumLanguage.English,               "None" },
{ 30, 0, 1, EnumLanguage.English,               "Type ID" },
{ 30, 0, 2, EnumLanguage.English,               "Serial Number" },
{ 30, 0, 3, EnumLanguage.English,               "Type Name" },
{ 30, 0, 0, EnumLanguage.Japanese,              "なし" },
{ 30, 0, 1, EnumLanguage.Japanese,              "機種ID" },
{ 30, 0, 2, EnumLanguage.Japanese,              "シリアル番号" },
{ 30, 0, 3, EnumLanguage.Japanese,              "型式名" },
{ 31, 0, 0, EnumLanguage.English,               "None" },
{ 31, 0, 1, EnumLanguage.English,               "Backup" },
{ 31, 0, 2, EnumLanguage.English,               "Restore" },
{ 31, 0, 3, EnumLanguage.English,               "Both" },
{ 31, 0, 4, EnumLanguage.English,               "Update" },
{ 31, 0, 0, EnumLanguage.Japanese,              "なし" },
{ 31, 0, 1, EnumLanguage.Japanese,              "バックアップのみ" },
{ 31, 0, 2, EnumLanguage.Japanese,              "リストアのみ" },
{ 31, 0, 3, EnumLanguage.Japanese,              "両方" },
{ 31, 0, 4, EnumLanguage.Japanese,              "更新" },
{ 32, 0, 0, EnumLanguage.English,               "No" },
{ 32, 0, 1, EnumLanguage.English,               "Backup" },
{ 32, 0, 2, EnumLanguage.English,               "Restore" },
{ 32, 0, 3, EnumLanguage.English,               "Delete" },
{ 32, 0, 4, EnumLanguage.English,               "Working" },
{ 32, 0, 5, EnumLanguage.English,               "Done" },
{ 32, 0, 6, EnumLanguage.English,               "Fail" },
{ 32, 0, 0, EnumLanguage.Japanese,              "なし" },
{ 32, 0, 1, EnumLanguage.Japanese,              "バックアップ" },
{ 32, 0, 2, EnumLanguage.Japanese,              "リストア" },
{ 32, 0, 3, EnumLanguage.Japanese,              "削除" },
{ 32, 0, 4, EnumLanguage.Japanese,              "実行中" },
{ 32, 0, 5, EnumLanguage.Japanese,              "完了" },
{ 32, 0, 6, EnumLanguage.Japanese,              "失敗" },
{ 33, 0, 0, EnumLanguage.English,               "Device" },
{ 33, 0, 1, EnumLanguage.English,               "IODD" },
{ 33, 0, 0, EnumLanguage.Japanese,              "デバイス優先" },
{ 33, 0, 1, EnumLanguage.Japanese,              "IODD優先" },
{ 43, 0, 0, EnumLanguage.English,               "Little endian" },
{ 43, 0, 1, EnumLanguage.English,               "Big endian" },
{ 43, 0, 2, EnumLanguage.English,               "LE starts MSB" },
{ 43, 0, 3, EnumLanguage.English,               "Byte swap" },
{ 43, 0, 0, EnumLanguage.Japanese,              "下位順（リトル）" },
{ 43, 0, 1, EnumLanguage.Japanese,              "上位順（ビッグ）" },
{ 43, 0, 2, EnumLanguage.Japanese,              "上位順（リトル）" },
{ 43, 0, 3, EnumLanguage.Japanese,              "バイトスワップ" },
{ 52, 0, 0, EnumLanguage.English,               "Not used" },
{ 52, 0, 1, EnumLanguage.English,               "COM1(4800bps)" },
{ 52, 0, 2, EnumLanguage.English,               "COM2(38.4kbps)" },
{ 52, 0, 3, EnumLanguage.English,               "COM3(230.4kbps)" },
{ 52, 0, 0, EnumLanguage.Japanese,              "未使用" },
{ 52, 0, 1, EnumLanguage.Japanese,              "COM1(4800bps)" },
{ 52, 0, 2, EnumLanguage.Japanese,              "COM2(38.4kbps)" },
{ 52, 0, 3, EnumLanguage.Japanese,              "COM3(230.4kbps)" },
{ 57, 0, 0, EnumLanguage.English,               "NOCOM" },
{ 57, 0, 1, EnumLanguage.English,               "STARTUP" },
{ 57, 0, 2, EnumLanguage.English,               "PREOPERATE" },
{ 57, 0, 3, EnumLanguage.English,               "OPERATE" },
{ 57, 0, 5, EnumLanguage.English,               "STARTUP(Rev.1.0)" },
{ 57, 0, 6, EnumLanguage.English,               "PREOPERATE(Rev.1.0)" },
{ 57, 0, 7, EnumLanguage.English,               "OPERATE(Rev.1.0)" },
{ 57, 0, 0, EnumLanguage.Japanese,              "NOCOM" },
{ 57, 0, 1, EnumLanguage.Japanese,              "STARTUP" },
{ 57, 0, 2, EnumLanguage.Japanese,              "PREOPERATE" },
{ 57, 0, 3, EnumLanguage.Japanese,              "OPERATE" },
{ 57, 0, 5, EnumLanguage.Japanese,              "STARTUP(Rev.1.0)" },
{ 57, 0, 6, EnumLanguage.Japanese,              "PREOPERATE(Rev.1.0)" },
{ 57, 0, 7, EnumLanguage.Japanese,              "OPERATE(Rev.1.0)" },
        };

        // ヘッダー名称
        private readonly object[,] _headerValue = {
{ EnumAllSettingHeader.Header_Master, EnumLanguage.English,         "Master Setting" },
{ EnumAllSettingHeader.Header_Port, EnumLanguage.English,           "Port Setting" },
{ EnumAllSettingHeader.Header_Device, EnumLanguage.English,         "Device Setting" },
{ EnumAllSettingHeader.MasterProductName, EnumLanguage.English,     "Master Product Name" },
{ EnumAllSettingHeader.MasterSerialNumber, EnumLanguage.English,    "Serial Number" },
{ EnumAllSettingHeader.MasterIPAddress, EnumLanguage.English,       "IP Address" },
{ EnumAllSettingHeader.Header_Master, EnumLanguage.Japanese,        "マスタ設定値" },
{ EnumAllSettingHeader.Header_Port, EnumLanguage.Japanese,          "ポート設定値" },
{ EnumAllSettingHeader.Header_Device, EnumLanguage.Japanese,        "デバイス設定値" },
{ EnumAllSettingHeader.MasterProductName, EnumLanguage.Japanese,    "マスタ型式" },
{ EnumAllSettingHeader.MasterSerialNumber, EnumLanguage.Japanese,   "シリアル番号" },
{ EnumAllSettingHeader.MasterIPAddress, EnumLanguage.Japanese,      "IPアドレス" },
        };
        
        // マスター設定値名称
        private readonly Dictionary<string, string> _masterItemNameDic = [];

        // マスター設定値
        private readonly Dictionary<string, string> _masterValueNameDic = [];

        // ポート設定値名称
        private readonly Dictionary<string, string> _portItemNameDic = [];

        // ポート設定値
        private readonly Dictionary<string, string> _portValueNameDic = [];

        // ヘッダー名称
        private readonly Dictionary<string, string> _settingHeaderDic = [];

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Converts each row table into its dictionary, one loop per table. Dictionary.Add throws
        /// ArgumentException on a repeated key, so two rows with the same identifying columns and
        /// language make construction fail. The casts unbox the object cells, so the numeric
        /// columns must hold boxed int exactly; a long or short literal there would throw
        /// InvalidCastException. Row order inside a table does not matter, because each row becomes
        /// an independent entry.
        /// </summary>
        public WordsManagement()
        {
            // Sets the default before any lookup can happen, so a caller that never assigns
            // Language gets English text.
            Language = EnumLanguage.English;

            // GetLength(0) is the row count of the rectangular table, so every row becomes exactly
            // one entry. The compiler forces every row to have the same number of columns.
            for (int i = 0; i < _masterItemName.GetLength(0); i++)
            {
                // Columns 0 to 2 are index, subIndex and language. For example, the row {262, 2,
                // English, ...} produces the key "262-2-English", which GetMasterItemName rebuilds
                // from (262, 2) while Language is English.
                string key = makeDictionaryKey(
                    (int)_masterItemName[i, 0],
                    (int)_masterItemName[i, 1],
                    (EnumLanguage)_masterItemName[i, 2]);
                // Add is used rather than the indexer, so a duplicated row stops construction
                // instead of silently replacing the earlier text.
                _masterItemNameDic.Add(key, (string)_masterItemName[i, 3]);
            }

            // This table has one more identifying column than the item-name table: a value code
            // between subIndex and language. The text therefore moves to column 4.
            for (int i = 0; i < _masterValueName.GetLength(0); i++)
            {
                // For example, {5, 0, 9, Japanese, "韓国語"} becomes "5-0-9-Japanese". Value codes
                // need not be contiguous: index 5 has no row for code 8, so that combination is
                // simply absent and GetMasterValueName falls back to "8".
                string key = makeDictionaryKey(
                    (int)_masterValueName[i, 0],
                    (int)_masterValueName[i, 1],
                    (int)_masterValueName[i, 2],
                    (EnumLanguage)_masterValueName[i, 3]);
                // The stored text comes from column 4, after the four key columns.
                _masterValueNameDic.Add(key, (string)_masterValueName[i, 4]);
            }

            // Uses the same three-part key shape as the master item names but a separate
            // dictionary. An index number appearing in both the master and port tables therefore
            // cannot collide.
            for (int i = 0; i < _portItemName.GetLength(0); i++)
            {
                string key = makeDictionaryKey(
                    (int)_portItemName[i, 0],
                    (int)_portItemName[i, 1],
                    (EnumLanguage)_portItemName[i, 2]);
                // A duplicate index/subIndex/language row in the port item table throws here, just
                // as in the master loop.
                _portItemNameDic.Add(key, (string)_portItemName[i, 3]);
            }

            // Same four-column shape as the master value loop. For example, {43, 0, 2, English}
            // produces "43-0-2-English", which maps to "LE starts MSB".
            for (int i = 0; i < _portValueName.GetLength(0); i++)
            {
                string key = makeDictionaryKey(
                    (int)_portValueName[i, 0],
                    (int)_portValueName[i, 1],
                    (int)_portValueName[i, 2],
                    (EnumLanguage)_portValueName[i, 3]);
                // The stored text comes from column 4.
                _portValueNameDic.Add(key, (string)_portValueName[i, 4]);
            }
    
            // Header rows are keyed by enum member plus language, not by numbers. The first column
            // must be a boxed EnumAllSettingHeader for the unboxing cast to succeed.
            for (int i = 0; i < _headerValue.GetLength(0); i++)
            {
                // For example, {Header_Port, Japanese, ...} becomes "Header_Port-Japanese".
                // Interpolation writes the enum member names, not their numeric values.
                string key = makeDictionaryKey(
                    (EnumAllSettingHeader)_headerValue[i, 0],
                    (EnumLanguage)_headerValue[i, 1]);
                // After this loop all five dictionaries are complete. Nothing else in the class
                // writes to them.
                _settingHeaderDic.Add(key, (string)_headerValue[i, 2]);
            }
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// マスター設定値名称表示用の文字列を取得する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="subIndex">サブインデックス</param>
        /// <returns>マスター設定値名称表示用の文字列</returns>
        public string GetMasterItemName(int index, int subIndex)
        {
            // The key is built with the current Language. With English selected, (262, 3) gives
            // "262-3-English" and returns "Event/error clear operation lock"; with Japanese it
            // returns "イベント/エラークリア操作ロック".
            string wKey = makeDictionaryKey(index, subIndex, Language);
            // findItem returns string.Empty instead of throwing when the key is missing, so a miss
            // is handled by the check that follows.
            string wItemName = findItem(_masterItemNameDic, wKey);
            // Covers both a missing key and a row whose stored text is empty; both take the
            // fallback.
            if (string.IsNullOrEmpty(wItemName))
            {
                // Returns the raw key as the fallback, so an unknown id stays visible on screen.
                // For example, (7, 0) has no row, so it displays as "7-0-English", language name
                // included.
                wItemName = wKey;
            }

            return wItemName;
        }

        /// <summary>
        /// マスター設定値表示用の文字列を取得する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="subIndex">サブインデックス</param>
        /// <param name="value">値</param>
        /// <returns>マスター設定値表示用の文字列</returns>
        public string GetMasterValueName(int index, int subIndex, int value)
        {
            // The value code is part of the key. In Japanese, (44, 0, 3) gives "44-0-3-Japanese"
            // and returns "シリアル＋パリティ". An item with no value rows at all, such as index 4, misses
            // for every value.
            string wItemName = findItem(_masterValueNameDic, makeDictionaryKey(index, subIndex, value, Language));
            // A miss or empty stored text falls through to the numeric fallback.
            if (string.IsNullOrEmpty(wItemName))
            {
                // Unlike the item-name getter, the fallback here is just the number, with no index
                // or language. So (5, 0, 8) returns "8", and any item without a value list, such
                // as index 63, shows its raw value unchanged.
                wItemName = value.ToString();
            }

            return wItemName;
        }

        /// <summary>
        /// ポート設定値名称表示用の文字列を取得する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="subIndex">サブインデックス</param>
        /// <returns>ポート設定値名称表示用の文字列</returns>
        public string GetPortItemName(int index, int subIndex)
        {
            // Same scheme as GetMasterItemName but against the port dictionary. In Japanese, (52,
            // 0) returns "通信速度".
            string wKey = makeDictionaryKey(index, subIndex, Language);
            string wItemName = findItem(_portItemNameDic, wKey);
            if (string.IsNullOrEmpty(wItemName))
            {
                // Port items without a row return their key. For example, (14, 0) in English
                // returns "14-0-English".
                wItemName = wKey;
            }

            return wItemName;
        }

        /// <summary>
        /// ポート設定値表示用の文字列を取得する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="subIndex">サブインデックス</param>
        /// <param name="value">値</param>
        /// <returns>ポート設定値表示用の文字列</returns>
        public string GetPortValueName(int index, int subIndex, int value)
        {
            // Port values follow the four-part key. In English, (57, 0, 5) returns
            // "STARTUP(Rev.1.0)", while (57, 0, 4) has no row and falls back below.
            string wItemName = findItem(_portValueNameDic, makeDictionaryKey(index, subIndex, value, Language));
            if (string.IsNullOrEmpty(wItemName))
            {
                // The value is printed as a plain number. In the (57, 0, 4) case this yields "4".
                wItemName = value.ToString();
            }

            return wItemName;
        }

        /// <summary>
        /// 設定値表示用のヘッダーを取得する
        /// </summary>
        /// <param name="header">ヘッダー定義</param>
        /// <returns>設定値表示用のヘッダー</returns>
        public string GetSettingHeader(EnumAllSettingHeader header)
        {
            // In Japanese, MasterIPAddress builds "MasterIPAddress-Japanese" and returns "IPアドレス".
            string wHeader = findItem(_settingHeaderDic, makeDictionaryKey(header, Language));
            if (string.IsNullOrEmpty(wHeader))
            {
                // If a header enum member has no row for the current language, its identifier is
                // returned, for example "Header_Device" when no matching row exists.
                wHeader = header.ToString();
            }

            return wHeader;
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// ディクショナリのキーを作成する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="subIndex">サブインデックス</param>
        /// <param name="language">言語</param>
        /// <returns>ディクショナリのキー</returns>
        private static string makeDictionaryKey(int index, int subIndex, EnumLanguage language)
        {
            // The enum is formatted by name, so the key reads "4-0-English", not a number.
            // Negative arguments add an extra dash, as in (-1, 0) giving "-1-0-English". No table
            // row has a negative id, so such keys always miss.
            return $"{index}-{subIndex}-{language}";
        }

        /// <summary>
        /// ディクショナリのキーを作成する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="subIndex">サブインデックス</param>
        /// <param name="value">値</param>
        /// <param name="language">言語</param>
        /// <returns>ディクショナリのキー</returns>
        private static string makeDictionaryKey(int index, int subIndex, int value, EnumLanguage language)
        {
            // A four-part key, used only with the two value dictionaries. It never shares a
            // dictionary with the three-part keys, so a value code cannot be mistaken for a
            // language.
            return $"{index}-{subIndex}-{value}-{language}";
        }

        /// <summary>
        /// ディクショナリのキーを作成する
        /// </summary>
        /// <param name="header">ヘッダー定義</param>
        /// <param name="language">言語</param>
        /// <returns>ディクショナリのキー</returns>
        private static string makeDictionaryKey(EnumAllSettingHeader header, EnumLanguage language)
        {
            // The header member name comes first, so Header_Master in English becomes
            // "Header_Master-English". Renaming an enum member changes both the stored and the
            // rebuilt key the same way, so lookups still match.
            return $"{header}-{language}";
        }

        /// <summary>
        /// ディクショナリから該当キーの文字列を取得する
        /// </summary>
        /// <param name="dic">ディクショナリ</param>
        /// <param name="key">検索対象のキー</param>
        /// <returns>文字列</returns>
        private static string findItem(Dictionary<string, string> dic, string key)
        {
            // The dictionary indexer throws KeyNotFoundException on a miss. The bare catch turns
            // that, and any other exception, into string.Empty, which every getter treats as "not
            // found". Each miss therefore costs an exception, which is slower than a normal hit
            // when many values lack entries.
            try
            {
                // Returns the stored text unchanged; callers add no trimming or formatting.
                return dic[key];
            }
            catch
            {
                // Empty string is the miss marker. It is indistinguishable from a row whose text
                // is empty, so both lead to the same fallback.
                return string.Empty;
            }
        }

        #endregion

    }
}
