using System;

namespace IODD
{
    /// <summary>
    /// 按钮
    /// </summary>
    public class Button
    {
        /// <summary>
        /// 按钮标识符
        /// </summary>
        public String Label { get; set; }

        /// <summary>
        /// 按钮值
        /// </summary>
        public String ButtonValue { get; set; }

        /// <summary>
        /// 按钮描述
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// 启动信息
        /// </summary>
        public String ActionStartedMessage { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public Button()
        {
            // All text starts empty, so none is null after construction.
            Label = String.Empty;
            ButtonValue = String.Empty;
            Description = String.Empty;
            ActionStartedMessage = String.Empty;
        }
    }
}
