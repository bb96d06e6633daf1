/*
 * Declares a class with no fields and only an empty constructor.
 */
using System.Data.OleDb;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

internal class EmptyRecord
{
    public EmptyRecord()
    {
    }
}
