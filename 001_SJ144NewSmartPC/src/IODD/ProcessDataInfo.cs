/*
 * Groups an id, a Condition, and the input and output lists of ProcessData for one process data
 * layout. DeepCopy builds a new instance, copies the condition through Condition.DeepCopy and
 * copies each list item through ProcessData.DeepCopy. Changing the copy's items therefore leaves
 * the source's items untouched.
 */
using System;
using System.Collections.Generic;

namespace IODD
{
    /// <summary>
    /// 过程数据实体类
    /// </summary>
    public class ProcessDataInfo
    {
        /// <summary>
        /// 过程数据ID
        /// </summary>
        public String Id { get; set; }
        /// <summary>
        /// 过程数据条件
        /// </summary>
        public Condition Condition { get; set; }
        /// <summary>
        /// 过程数据输入列表
        /// </summary>
        public List<ProcessData> pdInList { get; set; }
        /// <summary>
        /// 过程数据输出列表
        /// </summary>
        public List<ProcessData> pdOutList { get; set; }

        /// <summary>
        /// 构造函数，初始化成员变量
        /// </summary>
        public ProcessDataInfo()
        {
            Id = string.Empty;
            Condition = new Condition();
            pdInList = new List<ProcessData>();
            pdOutList = new List<ProcessData>();
        }

        /// <summary>
        /// 进程数据信息的深度复制
        /// </summary>
        /// <param name="processDataInfo">需要复制的进程数据信息</param>
        /// <returns>复制的进程数据信息</returns>
        public static ProcessDataInfo DeepCopy(ProcessDataInfo processDataInfo)
        {
            ProcessDataInfo copy = new ProcessDataInfo();

            copy.Id = processDataInfo.Id;
            // A null Condition or list in the source leaves the copy with the empty one from the
            // constructor instead of null.
            if (processDataInfo.Condition is not null)
                copy.Condition = Condition.DeepCopy(processDataInfo.Condition);
            if (processDataInfo.pdInList is not null)
            {
                copy.pdInList = new List<ProcessData>();
                foreach (ProcessData pdInChild in processDataInfo.pdInList)
                {
                    copy.pdInList.Add(ProcessData.DeepCopy(pdInChild));
                }
            }
            // 复制pdOutList
            if (processDataInfo.pdOutList is not null)
            {
                copy.pdOutList = new List<ProcessData>();
                foreach (ProcessData pdOutChild in processDataInfo.pdOutList)
                {
                    copy.pdOutList.Add(ProcessData.DeepCopy(pdOutChild));
                }
            }

            return copy;
        }
    }
}
