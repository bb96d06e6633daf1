/*
 * Describes one object's place in a table as a kind, target, index, row, column, enabled flag and
 * table kind. CopyFrom and IsSameAs both work over all seven fields, so a new field has to be
 * added to both.
 */
using System;

internal class ObjectSlot
{
	public FaultTreeModel.ObjectType Kind;
	public int Index;
	public int Row;
	public int Column;
	public FaultTreeModel Target;
	public bool IsEnabled;
	public TableDefinition.TableKind TableKind;

	/// <summary>
	/// An Index of -1 marks a slot that points at no entry, along with the NULLOBJECT kind.
	/// </summary>
	public ObjectSlot()
	{
		this.Kind = FaultTreeModel.ObjectType.NULLOBJECT;
		this.TableKind = TableDefinition.TableKind.const_0;
		this.Index = -1;
	}

	/// <summary>
	/// This shorter form leaves IsEnabled false and TableKind at its zero default.
	/// </summary>
	public ObjectSlot(FaultTreeModel.ObjectType kind, FaultTreeModel target, int index, int row, int column)
	{
		this.Kind = kind;
		this.Index = index;
		this.Row = row;
		this.Column = column;
		this.Target = target;
	}

	public ObjectSlot(FaultTreeModel.ObjectType kind, FaultTreeModel target, int index, int row, int column, bool isEnabled, TableDefinition.TableKind tableKind)
	{
		this.Kind = kind;
		this.Index = index;
		this.Row = row;
		this.Column = column;
		this.Target = target;
		this.IsEnabled = isEnabled;
		this.TableKind = tableKind;
	}

	public void CopyFrom(ObjectSlot other)
	{
		this.Kind = other.Kind;
		this.Index = other.Index;
		this.Row = other.Row;
		this.Column = other.Column;
		this.Target = other.Target;
		this.IsEnabled = other.IsEnabled;
		this.TableKind = other.TableKind;
	}

	/// <summary>
	/// Returns true only when all seven fields match. Target is compared with !=, so two slots
	/// pointing at equal but distinct models count as different.
	/// </summary>
	public bool IsSameAs(ObjectSlot other)
	{
		if (this.Kind != other.Kind)
		{
			return false;
		}
		if (this.Index != other.Index)
		{
			return false;
		}
		if (this.Row != other.Row)
		{
			return false;
		}
		if (this.Column != other.Column)
		{
			return false;
		}
		if (this.Target != other.Target)
		{
			return false;
		}
		if (this.IsEnabled != other.IsEnabled)
		{
			return false;
		}
		if (this.TableKind != other.TableKind)
		{
			return false;
		}
		return true;
	}
}
