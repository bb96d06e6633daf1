/*
 * Holds an untyped item list, created empty, beside an IsDirty flag.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal class ResultList
{
	public bool IsDirty;

	public ArrayList Items;

	public ResultList()
	{
		this.Items = new ArrayList();
	}
}
