using System;
using System.Text.Json;

namespace IODD
{
    /// <summary>
    /// 判断条件
    /// </summary>
    public class Condition
    {
        /// <summary>
        /// 标识符
        /// </summary>
        public String Id { get; set; }

        /// <summary>
        /// 索引
        /// </summary>
        public String Index { get; set; }

        /// <summary>
        /// 子索引
        /// </summary>
        public String Subindex { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public String Value { get; set; }

        /// <summary>
        /// 父条件
        /// </summary>
        public Condition ParentCondition { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public Condition()
        {
            Id = String.Empty;
            Index = String.Empty;
            Subindex = String.Empty;
            // Value starts as "0", not as an empty string.
            Value = "0";
            ParentCondition = null;
        }

        /// <summary>
        /// The JSON round trip copies the whole ParentCondition chain. A chain that loops back on
        /// itself makes System.Text.Json throw.
        /// </summary>
        public static Condition DeepCopy(Condition condition)
        {
            string json = JsonSerializer.Serialize(condition);
            return JsonSerializer.Deserialize<Condition>(json);
        }
    }
}
