using View.Properties;

namespace View.Common.Enums
{
    /// <summary>
    /// Message ids: E error, W warning, I information. The message text is the resource of the id,
    /// the remedy the resource "id_WhatToDo" when there is one.
    /// </summary>
    public static class ErrorType
    {
        /// <summary>
        /// MiscLibrary relies on the order E0009 &lt; E0010.
        /// </summary>
        public enum ErrorTypeEnum
        {
            /// <summary>エラーなし</summary>
            None = 0,
            E0003,
            E0009,
            E0010,
            E0011,
            E0016,
            E0017,
            E0019,
            E0027,
            E0031,
            W0012,
            W0014,
            W0018,
            W0019,
            W0023,
            W0024,
            W0026,
            W0027,
            I0011,
            I0020,
            I0030,
            I0034,
            I0037,
        }

        /// <summary>
        /// メッセージ
        /// </summary>
        public static string GetMessage(ErrorTypeEnum id)
        {
            return Resources.ResourceManager.GetString(id.ToString(), Resources.Culture) ?? id.ToString();
        }

        /// <summary>
        /// 対処方法 (null when the id has none)
        /// </summary>
        public static string GetWhatToDo(ErrorTypeEnum id)
        {
            return Resources.ResourceManager.GetString(id + "_WhatToDo", Resources.Culture);
        }

        /// <summary>
        /// ログ用の名称
        /// </summary>
        public static string GetName(ErrorTypeEnum id)
        {
            return id.ToString();
        }
    }
}
