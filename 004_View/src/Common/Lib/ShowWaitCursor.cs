/*
 * Switches the Windows Forms cursor to the wait cursor for the length of a using block, saving the
 * previous cursor in the constructor and restoring it in Dispose.
 */
using System;
using System.Windows.Forms;

namespace View.Common.Lib
{
    public class ShowWaitCursor : IDisposable
    {
  	    Cursor current;

        public ShowWaitCursor()
        {
            current = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <remarks></remarks>
        public void Dispose()
        {
            System.Windows.Forms.Cursor.Current = current;
            System.GC.SuppressFinalize(this);
        }
    }
}
