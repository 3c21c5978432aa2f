using System;
using View.Common.Enums;

namespace View.Common.DataStruct
{
    /// <summary>
    /// Drawing status of a graph, passed up to the main window
    /// </summary>
    public class GraphDrawEventArgs : EventArgs
    {
        public string GraphName { get; set; }

        public DrawGraphStatus.EnumDrawGraphStatus GraphStatus { get; set; }
    }
}
