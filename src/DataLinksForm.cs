/*
 * Shows a dialog listing the data links stored on link-capable objects of a FaultTreeModel, and
 * lets the user add, edit, delete, redirect and run them. fillForm rebuilds the grid from the
 * project in numbered parts, and every editing handler ends with fillForm( 2 ) so the rows match
 * the project again. Each row carries its ObjectSlot in Tag, and the handlers read it back to find
 * the link's kind and index. Before the first change, beginProjectEdit records one undo step that
 * all later edits made while the form is open share. Some handlers work on the project given to
 * the constructor, others on the one returned by StartupManager.GetCurrentProject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class DataLinksForm : Form
{
	private bool		busy;
	/// <summary>
	/// The four status bitmaps are the same instances in the key labels and in the grid's status
	/// cells; the constructor takes them from the image list by index.
	/// </summary>
	private Bitmap		intactConsistent	= null;
	private Bitmap		intactInconsistent	= null;
	private Bitmap		brokenConnection	= null;
	private Bitmap		brokenLink			= null;
	/// <summary>
	/// Identifies the link that fillForm part 3 reselects, matched on Kind and Index only.
	/// </summary>
	private ObjectSlot	selectedLink		= null;
	/// <summary>
	/// Project passed to the constructor; the list, new-link, transfer and delete-broken handlers
	/// read and write this one.
	/// </summary>
	private FaultTreeModel	activeProject	= null;
	/// <summary>
	/// Set by the first beginProjectEdit and never cleared, so at most one undo step is recorded
	/// per instance of the form.
	/// </summary>
	private bool		isChanged			= false;

	private IContainer components;
	private DataGridView dataLinksGrid;
	private ImageList imageList;
	private ToolStrip toolStrip1;
	private ToolStripLabel intactConsistentKey;
	private ToolStripLabel intactInconsistentKey;
	private ToolStripLabel brokenLinkKey;
	private ToolStripLabel brokenConnectionKey;
	private MenuStrip menuStrip1;
	private ToolStripMenuItem dataTransferToolStripMenuItem;
	private ToolStripMenuItem transferDataToolStripMenuItem;
	private ToolStripMenuItem closeToolStripMenuItem;
	private ToolStripMenuItem editToolStripMenuItem;
	private ToolStripMenuItem newLinkToolStripMenuItem;
	private ToolStripMenuItem editLinkToolStripMenuItem;
	private ToolStripSeparator toolStripSeparator1;
	private ToolStripMenuItem deleteSelectedLinkToolStripMenuItem;
	private ToolStripMenuItem deleteBrokenLinkToolStripMenuItem;
	private ToolStripMenuItem deleteAllLinksToolStripMenuItem;
	private ToolStripSeparator toolStripSeparator2;
	private ToolStripMenuItem replaceSourceProjectToolStripMenuItem;
	private ToolStripSeparator toolStripSeparator3;
	private Panel panel1;
	private ToolStripLabel keyLabel;

	/// <summary>
	/// InitializeComponent must run first because the image list it builds is read here; indexes 0
	/// to 3 follow the key-name order set there, so reordering those images changes which icon
	/// means what.
	/// </summary>
	public DataLinksForm( FaultTreeModel project )
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage( this, false );
		intactConsistent   = ( Bitmap ) imageList.Images[ 0 ];
		intactInconsistent = ( Bitmap ) imageList.Images[ 1 ];
		brokenConnection   = ( Bitmap ) imageList.Images[ 2 ];
		brokenLink         = ( Bitmap ) imageList.Images[ 3 ];
		selectedLink       = new ObjectSlot();
		activeProject      = project;
		isChanged          = false;
	}

	private void DataLinksForm_Load( object sender, EventArgs e )
	{
		// Part 0 runs every section of fillForm: key images, columns, rows and reselection.
		fillForm( 0 );
	}
	/// <summary>
	/// part selects what to rebuild: 0 everything, 1 columns (which also clears the rows), 2 rows
	/// from the project, 3 selection; any other value does nothing.
	/// </summary>
	private void fillForm( int part )
	{
		if ( part == 0 )
		{
			intactConsistentKey.Image   = intactConsistent;
			intactInconsistentKey.Image = intactInconsistent;
			brokenLinkKey.Image         = brokenLink;
			brokenConnectionKey.Image   = brokenConnection;
		}
		if ( part == 0 || part == 1 )
		{
			busy = false;
			// The style is stored as an integer in the settings and cast to FontStyle, so its bits
			// must match the enum's flags.
			Font   columnsFont  = new Font( StartupSettings.Settings.fontGridColumnsName , StartupSettings.Settings.fontGridColumnsSize , ( FontStyle ) StartupSettings.Settings.fontGridColumnsStyle );
			Color  columnsColor = ValueConverter.ColorFromArgb( StartupSettings.Settings.fontGridColumnsColor );
			Font   cellsFont    = new Font( StartupSettings.Settings.fontGridCellsName , StartupSettings.Settings.fontGridCellsSize , ( FontStyle ) StartupSettings.Settings.fontGridCellsStyle );
			Color  cellsColor   = ValueConverter.ColorFromArgb( StartupSettings.Settings.fontGridCellsColor );
			dataLinksGrid.Font = cellsFont;
			dataLinksGrid.ForeColor = cellsColor;
			dataLinksGrid.ColumnHeadersDefaultCellStyle.Font = columnsFont;
			dataLinksGrid.ColumnHeadersDefaultCellStyle.ForeColor = columnsColor;
			// Rows go before columns, and both are cleared so a repeated call does not append a
			// second set of six columns.
			dataLinksGrid.Rows.Clear();
			dataLinksGrid.Columns.Clear();
			// Six fixed columns: a status image, three source columns and two target columns; only
			// column 0 uses an image template.
			for ( int c = 0 ; c < 6 ; c++ )
			{
				DataGridViewColumn column = new DataGridViewColumn();
				if ( c == 0 )
				{
					column.Name         = "!";
					column.Width        = 20;
					column.ReadOnly     = true;
				}
				else if ( c == 1 )
				{
					column.Name         = Translator.Translate( "Source" );
					column.Width        = 114;
					column.ReadOnly     = true;
				}
				else if ( c == 2 )
				{
					column.Name         = Translator.Translate( "Source Type" );
					column.Width        = 190;
					column.ReadOnly     = true;
				}
				else if ( c == 3 )
				{
					column.Name         = Translator.Translate( "Source ID" );
					column.Width        = 114;
					column.ReadOnly     = true;
				}
				else if ( c == 4 )
				{
					column.Name         = Translator.Translate( "Target Type" );
					column.Width        = 190;
					column.ReadOnly     = true;
				}
				else if ( c == 5 )
				{
					column.Name         = Translator.Translate( "Target ID" );
					column.Width        = 190;
					column.ReadOnly     = true;
				}
				if ( c == 0 )
				{
					DataGridViewCell cell           = new DataGridViewImageCell();
					column.CellTemplate             = cell;
					column.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				}
				else
				{
					DataGridViewCell cell           = new DataGridViewTextBoxCell();
					column.CellTemplate             = cell;
				}
				dataLinksGrid.Columns.Add( column );
			}
			busy = true;
		}

		if ( part == 0 || part == 2 )
		{
			busy = false;
			// list all data links
			SlotList _links = new SlotList();
			// Table kinds are read by casting 0 up to the table count to TableKind, so each number
			// in that range must map to a defined table.
			int _tableCount = ProjectDataManager.GetTableCount();
			for ( int i = 0 ; i < _tableCount ; i++ )
			{
				TableDefinition _objectType = ProjectDataManager.FindTableByKind( ( TableDefinition.TableKind ) i );
				if ( !_objectType.isLinkObject )
					continue;
				// Every item of a link-capable kind is checked, and only those whose stored link
				// is enabled become rows; an item with a disabled link is simply absent from the
				// grid.
				int _count = activeProject.CountItems( _objectType.objectType );
				for ( int j = 0 ; j < _count ; j++ )
				{
					SearchState link = activeProject.GetValueSet( _objectType.objectType , j );
					if ( link.IsEnabled )
						_links.Add( new ObjectSlot( _objectType.objectType , activeProject , j , -1 , -1 ) );
				}
			}
			dataLinksGrid.Rows.Clear();
			// Rows are built into an array and added in one AddRange, after the old rows are
			// cleared.
			DataGridViewRow[] _rows = new DataGridViewRow[ _links.GetCount() ];
			for ( int i = 0 ; i < _links.GetCount() ; i++ )
			{
				ObjectSlot _source = _links.GetAt( i );
				SearchState sourceLink = activeProject.GetValueSet( _source.Kind , _source.Index );
				_rows[ i ]           = new DataGridViewRow();
				// Tag is the only way the handlers and the content-click event find the project
				// item behind a row.
				_rows[ i ].Tag       = _source;
				DataGridViewCell __cell  = new DataGridViewImageCell();
				__cell.Style.BackColor         = Color.White;
				__cell.Style.SelectionBackColor = Color.White;
				__cell.Style.Alignment        = DataGridViewContentAlignment.MiddleCenter;
				_rows[ i ].Cells.Add( __cell );
				// Cells are added one per column after the image cell, so the count must match
				// Columns.Count; columns 3 and 5 get link cells so a click on them raises
				// CellContentClick for navigation.
				for ( int j = 1 ; j < dataLinksGrid.Columns.Count ; j++ )
				{
					DataGridViewCell __btn;
					if ( j == 3 || j == 5 )
					{
						__btn = new DataGridViewLinkCell();
					}
					else
					{
						__btn = new DataGridViewTextBoxCell();
					}
					_rows[ i ].Cells.Add( __btn );
				}
				_rows[ i ].Cells[ 1 ].Style.BackColor = Color.LightBlue;
				_rows[ i ].Cells[ 2 ].Style.BackColor = Color.LightBlue;
				_rows[ i ].Cells[ 3 ].Style.BackColor = Color.LightBlue;

				_rows[ i ].Cells[ 4 ].Style.BackColor = Color.LightGreen;
				_rows[ i ].Cells[ 5 ].Style.BackColor = Color.LightGreen;

				// The first matching test wins: the two connection checks come before the link
				// checks, so an external link without IsWrapping shows the broken-connection icon
				// whatever its other flags.
				if ( sourceLink.Scope == ProjectSourceHelper.ProjectScope.ExternalProject && !sourceLink.IsWrapping )
					_rows[ i ].Cells[ 0 ].Value = brokenConnection;
				else if ( sourceLink.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary && !sourceLink.IsBackward )
					_rows[ i ].Cells[ 0 ].Value = brokenConnection;
				else if ( sourceLink.IsWholeWord )
					_rows[ i ].Cells[ 0 ].Value = brokenLink;
				else if ( sourceLink.IsRegex )
					_rows[ i ].Cells[ 0 ].Value = intactConsistent;
				else
					_rows[ i ].Cells[ 0 ].Value = intactInconsistent;
				// For an external project the source cell shows Text, the value that Replace
				// Source Project rewrites; for the parts library a non-empty Suffix is put before
				// the translated folder name with a space, so a Suffix of "A" gives "A Parts
				// Library" in English.
				if ( sourceLink.Scope == ProjectSourceHelper.ProjectScope.ExternalProject )
					_rows[ i ].Cells[ 1 ].Value = sourceLink.Text;
				else if ( sourceLink.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary )
				{
					string _folderName = Translator.Translate( "Parts Library" );
					if ( sourceLink.Suffix.Length > 0 )
						_folderName = sourceLink.Suffix + " " + _folderName;
					_rows[ i ].Cells[ 1 ].Value    = _folderName;
				}
				else
					_rows[ i ].Cells[ 1 ].Value = Translator.Translate( "This project" );
				if ( sourceLink.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary )
					_rows[ i ].Cells[ 2 ].Value = "";
				else
					_rows[ i ].Cells[ 2 ].Value = FaultTreeModel.GetObjectKindName( sourceLink.Target );
				// Only this-project links have a label looked up in the project; external ones
				// show Pattern and library ones Prefix and Replacement joined by a space.
				if ( sourceLink.Scope == ProjectSourceHelper.ProjectScope.ThisProject )
					_rows[ i ].Cells[ 3 ].Value = activeProject.GetLabel( sourceLink.Target , sourceLink.Index );
				else if ( sourceLink.Scope == ProjectSourceHelper.ProjectScope.ExternalProject )
					_rows[ i ].Cells[ 3 ].Value = sourceLink.Pattern;
				else if ( sourceLink.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary )
					_rows[ i ].Cells[ 3 ].Value = sourceLink.Prefix + " " + sourceLink.Replacement;
				else
					_rows[ i ].Cells[ 3 ].Value = "";
				// Target columns describe the item that holds the link, taken from the slot itself
				// rather than from the link.
				_rows[ i ].Cells[ 4 ].Value = FaultTreeModel.GetObjectKindName( _source.Kind );
				_rows[ i ].Cells[ 5 ].Value = activeProject.GetLabel( _source.Kind , _source.Index );
			}
			dataLinksGrid.Rows.AddRange( _rows );
			busy = true;
		}
		if ( part == 0 || part == 3 )
		{
			busy = false;
			// Searches for the first row with the same Kind and Index that is not already
			// selected; if that row is selected already, or none matches, the loop runs to the end
			// and the selection is left alone.
			if ( selectedLink.Kind != FaultTreeModel.ObjectType.NULLOBJECT )
			{
				int _i = 0;
				for ( ; _i < dataLinksGrid.Rows.Count ; _i++ )
				{
					ObjectSlot _link = ( ObjectSlot ) dataLinksGrid.Rows[ _i ].Tag ;
					if ( _link.Kind != selectedLink.Kind )
						continue;
					if ( _link.Index != selectedLink.Index )
						continue;
					if ( dataLinksGrid.Rows[ _i ].Selected )
						continue;
					break;
				}
				if ( _i < dataLinksGrid.Rows.Count )
				{
					dataLinksGrid.ClearSelection();
					dataLinksGrid.Rows[ _i ].Selected          = true;
					// Scrolls so the reselected row is the first one visible.
					dataLinksGrid.FirstDisplayedScrollingRowIndex = _i;
				}
			}
			busy = true;
		}
	}
	/// <summary>
	/// Deleting overwrites each selected row's link with a fresh SearchState; the undo step is only
	/// recorded when at least one row is selected, but the rows are rebuilt either way.
	/// </summary>
	private void deleteSelectedLinkToolStripMenuItem_Click( object sender, EventArgs e )
	{
		FaultTreeModel _project = StartupManager.GetCurrentProject();

		for ( int i = 0 ; i < dataLinksGrid.Rows.Count ; i++ )
			if ( dataLinksGrid.Rows[ i ].Selected )
		{
			beginProjectEdit();
			ObjectSlot _source = ( ObjectSlot ) dataLinksGrid.Rows[ i ].Tag ;
			_project.SetValueSet( _source.Kind , _source.Index , new SearchState() );
		}
		fillForm( 2 );
	}

	private void deleteAllLinksToolStripMenuItem_Click( object sender, EventArgs e )
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		// Records the undo step even when the grid has no rows; every listed link is then
		// overwritten with a fresh SearchState.
		beginProjectEdit();
		for ( int i = 0 ; i < dataLinksGrid.Rows.Count ; i++ )
		{
			ObjectSlot _source = ( ObjectSlot ) dataLinksGrid.Rows[ i ].Tag ;
			project.SetValueSet( _source.Kind , _source.Index , new SearchState() );
		}
		fillForm( 2 );
	}

	private void DataLinksForm_HelpRequested( object sender, HelpEventArgs e )
	{
		HelpLauncher.ShowHelp( "Data_Links_Form.htm" );
	}

	private void DataLinksForm_HelpButtonClicked( object sender, CancelEventArgs e )
	{
		// Cancelling stops the default context-help mode, so the help button opens the page
		// directly.
		e.Cancel = true;
		HelpLauncher.ShowHelp( "Data_Links_Form.htm" );
	}
	private void newLinkToolStripMenuItem_Click( object sender, EventArgs e )
	{
		// Starts from a blank link and a slot of kind NULLOBJECT with index -1, so the dialog
		// supplies both the source and the target item; the third argument is false here and true
		// in editLink.
		SearchState link = new SearchState();

		ObjectSlot selected = new ObjectSlot( FaultTreeModel.ObjectType.NULLOBJECT , activeProject , -1 , -1 , -1 );
		DataLinkDefinitionForm form = new DataLinkDefinitionForm( link , selected , false );
		form.LoadSourceProject();
		if ( form.ShowDialog() == DialogResult.OK )
		{
			// The link is stored before any data moves, so it stays saved even when the transfer
			// below is skipped.
			beginProjectEdit();
			activeProject.SetValueSet( form.targetLink.Kind , form.targetLink.Index , form.sourceLink );
			ModelData _faultTree = null;
			RuleGroup _fmeaTable = null;
			EventNode2 _fmecaTable = null;
			// Only these three target kinds are resolved; for any other kind all three stay null
			// and no data is transferred.
			if ( form.targetLink.Kind == FaultTreeModel.ObjectType.FMBLOCK )
				_faultTree = activeProject.GetFmBlock( form.targetLink.Index );
			else if ( form.targetLink.Kind == FaultTreeModel.ObjectType.FAILUREMODEL )
				_fmeaTable = activeProject.GetFailureModel( form.targetLink.Index );
			else if ( form.targetLink.Kind == FaultTreeModel.ObjectType.SSAFAILURE )
				_fmecaTable = activeProject.GetSsaFailure( form.targetLink.Index );
			if ( form.sourceLink.Scope == ProjectSourceHelper.ProjectScope.ThisProject )
			{
				if ( _faultTree != null )
					ProjectSourceHelper.UpdateFmBlockValues( activeProject , _faultTree , true );
				if ( _fmeaTable != null )
					ProjectSourceHelper.UpdateFailureModelValues( activeProject , _fmeaTable , true );
				if ( _fmecaTable != null )
					ProjectSourceHelper.UpdateSsaFailureValues( activeProject , _fmecaTable , true );
			}
			else if ( form.sourceLink.Scope == ProjectSourceHelper.ProjectScope.ExternalProject && form.sourceProject != null )
			{
				if ( _faultTree != null )
					ProjectSourceHelper.UpdateFmBlockFromProject( form.sourceProject , activeProject , _faultTree , true , false );
				if ( _fmeaTable != null )
					ProjectSourceHelper.UpdateFailureModelFromProject( form.sourceProject , activeProject , _fmeaTable , true , false );
				if ( _fmecaTable != null )
					ProjectSourceHelper.UpdateSsaFailureFromProject( form.sourceProject , activeProject , _fmecaTable , true , false );
			}
			else if ( form.sourceLink.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary )
			{
				bool _connected = false;
				// A non-zero license level without the local-library setting logs in through
				// EnterpriseProjectService; otherwise the local parts library connection is
				// opened. If neither succeeds, no transfer runs and CloseConnection is not called.
				if ( ModuleLicense.GetLicenseLevel1() != 0 && !StartupSettings.Settings.enterpriseUseLocalPartsLibrary )
					_connected = EnterpriseProjectService.LoginUser( DiagramRenderer.ParentForm );
				else
					_connected = PartsLibrary.OpenConnection();
				if ( _connected )
				{
					if ( _faultTree != null )
						ProjectSourceHelper.ApplyLibraryFmBlock( activeProject , _faultTree , true , false );
					if ( _fmeaTable != null )
						ProjectSourceHelper.ApplyLibraryFailureModel( activeProject , _fmeaTable , true , false );
					if ( _fmecaTable != null )
						ProjectSourceHelper.ApplyLibrarySsaFailure( activeProject , _fmecaTable , true , false );
					PartsLibrary.CloseConnection();
				}
			}
			fillForm( 2 );
		}
	}

	private void editLinkToolStripMenuItem_Click( object sender, EventArgs e )
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		// Needs exactly one selected row, whose Tag gives the link to load into the dialog; the
		// rest follows the same steps as a new link.
		if ( dataLinksGrid.SelectedRows.Count != 1 )
		{
			MessageHelper.ShowMessage( Translator.Translate( "First select a single data link from the list" ) );
			return;
		}
		ObjectSlot link = ( ObjectSlot ) dataLinksGrid.SelectedRows[ 0 ].Tag;
		SearchState projectLink = project.GetValueSet( link.Kind , link.Index );
		DataLinkDefinitionForm form = new DataLinkDefinitionForm( projectLink , link , true );
		form.LoadSourceProject();
		if ( form.ShowDialog() == DialogResult.OK )
		{
			beginProjectEdit();
			project.SetValueSet( form.targetLink.Kind , form.targetLink.Index , form.sourceLink );
			ModelData _faultTree = null;
			RuleGroup _fmeaTable = null;
			EventNode2 _fmecaTable = null;
			if ( form.targetLink.Kind == FaultTreeModel.ObjectType.FMBLOCK )
				_faultTree = project.GetFmBlock( form.targetLink.Index );
			else if ( form.targetLink.Kind == FaultTreeModel.ObjectType.FAILUREMODEL )
				_fmeaTable = project.GetFailureModel( form.targetLink.Index );
			else if ( form.targetLink.Kind == FaultTreeModel.ObjectType.SSAFAILURE )
				_fmecaTable = project.GetSsaFailure( form.targetLink.Index );
			if ( form.sourceLink.Scope == ProjectSourceHelper.ProjectScope.ThisProject )
			{
				if ( _faultTree != null )
					ProjectSourceHelper.UpdateFmBlockValues( project , _faultTree , true );
				if ( _fmeaTable != null )
					ProjectSourceHelper.UpdateFailureModelValues( project , _fmeaTable , true );
				if ( _fmecaTable != null )
					ProjectSourceHelper.UpdateSsaFailureValues( project , _fmecaTable , true );
			}
			else if ( form.sourceLink.Scope == ProjectSourceHelper.ProjectScope.ExternalProject && form.sourceProject != null )
			{
				if ( _faultTree != null )
					ProjectSourceHelper.UpdateFmBlockFromProject( form.sourceProject , project , _faultTree , true , false );
				if ( _fmeaTable != null )
					ProjectSourceHelper.UpdateFailureModelFromProject( form.sourceProject , project , _fmeaTable , true , false );
				if ( _fmecaTable != null )
					ProjectSourceHelper.UpdateSsaFailureFromProject( form.sourceProject , project , _fmecaTable , true , false );
			}
			else if ( form.sourceLink.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary )
			{
				bool _connected = false;
				if ( ModuleLicense.GetLicenseLevel1() != 0 && !StartupSettings.Settings.enterpriseUseLocalPartsLibrary )
					_connected = EnterpriseProjectService.LoginUser( DiagramRenderer.ParentForm );
				else
					_connected = PartsLibrary.OpenConnection();
				if ( _connected )
				{
					if ( _faultTree != null )
						ProjectSourceHelper.ApplyLibraryFmBlock( project , _faultTree , true , false );
					if ( _fmeaTable != null )
						ProjectSourceHelper.ApplyLibraryFailureModel( project , _fmeaTable , true , false );
					if ( _fmecaTable != null )
						ProjectSourceHelper.ApplyLibrarySsaFailure( project , _fmecaTable , true , false );
					PartsLibrary.CloseConnection();
				}
			}
			fillForm( 2 );
		}
	}

	private void transferDataToolStripMenuItem_Click( object sender, EventArgs e )
	{
		// Runs the update passes for links within this project, links to external projects and
		// links to the parts library, then refreshes the trees, reliability tables, diagram and
		// chart that show the copied values.
		beginProjectEdit();
		ProjectSourceHelper.UpdateThisProjectLinks( activeProject , true , false );
		ProjectSourceHelper.UpdateExternalProjectLinks( activeProject , true , false );
		ProjectSourceHelper.UpdatePartsLibraryLinks( activeProject , true , false );
		TreeViewBuilder.ResetTrees();
		ChangeNotifier.UpdateAllReliabilityTables();
		DiagramRenderer.RefreshDiagram();
		ChartPlotter.UpdateChart2();
		fillForm( 2 );
	}

	private void replaceSourceProjectToolStripMenuItem_Click( object sender, EventArgs e )
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		// Only a single selected link whose scope is ExternalProject can start the replacement.
		if ( dataLinksGrid.SelectedRows.Count != 1 )
		{
			MessageHelper.ShowMessage( Translator.Translate( "First select a single data link associated with the source project you wish to change" ) );
			return;
		}
		ObjectSlot link = ( ObjectSlot ) dataLinksGrid.SelectedRows[ 0 ].Tag;
		SearchState projectLink = project.GetValueSet( link.Kind , link.Index );
		if ( projectLink.Scope != ProjectSourceHelper.ProjectScope.ExternalProject )
		{
			MessageHelper.ShowMessage( Translator.Translate( "First select a single external data link associated with the source project you wish to change" ) );
			return;
		}

		string	_newFilename = "";
		// IsCaseSensitive chooses between picking a project through EnterpriseProjectService and
		// picking a file; an empty choice or a cancelled dialog returns before anything changes.
		if ( projectLink.IsCaseSensitive )
		{
			_newFilename = EnterpriseProjectService.SelectProjectId( DiagramRenderer.ParentForm );
			if ( _newFilename.Length == 0 )
				return;
		}
		else
		{
			OpenFileDialog _dialog  = new OpenFileDialog();
			_dialog.Title           = Translator.Translate( "Select new source project" );
			_dialog.InitialDirectory = StartupSettings.CachedProjectLocation;
			_dialog.Filter          = StartupManager.BuildFileDialogFilter( false );
			_dialog.FilterIndex     = 1;
			_dialog.RestoreDirectory = true;
			if ( _dialog.ShowDialog() == DialogResult.OK && _dialog.FileName.Length > 0 )
			{
				_newFilename = _dialog.FileName;
				// Remembers the folder of the chosen file as the starting folder for the next
				// project dialog.
				StartupSettings.CachedProjectLocation = ValueConverter.GetDirectoryOrDefault( StartupSettings.CachedProjectLocation , _dialog.FileName );
			}
			else
				return;
		}
		DialogResult result = MessageHelper.ShowMessage( Translator.Translate( "Do you wish to change all other links associated with this external project ?" ) , Translator.Translate( "Query" ) ,
			MessageBoxButtons.YesNoCancel , MessageBoxIcon.Question );
		// Yes applies to every external link whose Text equals the selected link's Text ignoring
		// case; No applies to the selected row only; Cancel stops before the undo step is
		// recorded.
		if ( result == DialogResult.Cancel )
			return;
		beginProjectEdit();
		// The row is taken before the loop: each change rebuilds the rows, and the selection with them.
		DataGridViewRow	selectedRow = dataLinksGrid.SelectedRows[ 0 ];
		// Each match rebuilds the rows through fillForm( 2 ) while the loop keeps its index. The
		// rebuild creates new row objects, so with No only a match found before the first rebuild
		// can equal selectedRow.
		for ( int i = 0 ; i < dataLinksGrid.Rows.Count ; i++ )
			if ( result == DialogResult.Yes ||
				( result == DialogResult.No && selectedRow == dataLinksGrid.Rows[ i ] ) )
		{
			ObjectSlot matchLink = ( ObjectSlot ) dataLinksGrid.Rows[ i ].Tag;
			SearchState matchProjectLink = project.GetValueSet( matchLink.Kind , matchLink.Index );
			if ( matchProjectLink.Scope == ProjectSourceHelper.ProjectScope.ExternalProject &&
				ValueConverter.CompareIgnoreCase( matchProjectLink.Text , projectLink.Text ) == 0 )
			{
				matchProjectLink.Text = _newFilename;
				project.SetValueSet( matchLink.Kind , matchLink.Index , matchProjectLink );
				// Each changed link is reapplied from its new source right away, before the grid
				// is rebuilt.
				ProjectSourceHelper.UpdateExternalProjectLinks( project , false , false );
				fillForm( 2 );
			}
		}
	}

	private void deleteBrokenLinkToolStripMenuItem_Click( object sender, EventArgs e )
	{
		// Same three update passes as Transfer Data but with the two flags reversed, and without
		// refreshing the other views.
		beginProjectEdit();
		ProjectSourceHelper.UpdateThisProjectLinks( activeProject , false , true );
		ProjectSourceHelper.UpdateExternalProjectLinks( activeProject , false , true );
		ProjectSourceHelper.UpdatePartsLibraryLinks( activeProject , false , true );
		fillForm( 2 );
	}

	private void closeToolStripMenuItem_Click( object sender, EventArgs e )
	{
		// Close always reports Cancel, even after edits were made to the project.
		DialogResult = DialogResult.Cancel;
		Close();
	}
	private void beginProjectEdit()
	{
		// Only the first call in the form's life records an undo step; later changes fold into it.
		if ( isChanged )
			return;
		FaultTreeModel project = StartupManager.GetCurrentProject();
		project.RecordUndoStep( UndoAction.UndoKind.EditValue , Translator.Translate( "Data Links" ) );
		isChanged = true;
	}
	private void dataLinksGrid_CellContentClick( object sender, DataGridViewCellEventArgs e )
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		// Negative indexes come from header clicks and are ignored, as are rows past the end.
		if ( e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.RowIndex < dataLinksGrid.Rows.Count )
		{
			ObjectSlot _link = ( ObjectSlot ) dataLinksGrid.Rows[ e.RowIndex ].Tag;
			if ( e.ColumnIndex == 3 )
			{
				// Column 3 navigates to the source recorded in the stored link itself.
				SearchState sourceLink = project.GetValueSet( _link.Kind , _link.Index );
				ProjectSourceHelper.NavigateToItem( sourceLink );
			}
			else if ( e.ColumnIndex == 5 )
			{
				// Column 5 builds a temporary this-project link that points at the row's own
				// target item, so the same navigation call can jump to the target.
				SearchState sourceLink = new SearchState();
				sourceLink.IsEnabled    = true;
				sourceLink.Scope   = ProjectSourceHelper.ProjectScope.ThisProject;
				sourceLink.Index        = _link.Index;
				sourceLink.Target       = _link.Kind;
				ProjectSourceHelper.NavigateToItem( sourceLink );
			}
		}
	}

	/// <summary>
	/// Disposes the designer container, which owns the image list, before the base form is
	/// disposed.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if ( disposing && components != null )
			components.Dispose();
		base.Dispose( disposing );
	}

	/// <summary>
	/// Builds the controls. The panel is added before the tool strip and menu strip, so the docked
	/// strips take the bottom and top edges and the fill panel with the grid gets the space left
	/// between them. The image-list key-name order here fixes the indexes the constructor reads.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DataLinksForm ) );
		this.dataLinksGrid = new System.Windows.Forms.DataGridView();
		this.imageList = new System.Windows.Forms.ImageList( this.components );
		this.toolStrip1 = new System.Windows.Forms.ToolStrip();
		this.keyLabel = new System.Windows.Forms.ToolStripLabel();
		this.intactConsistentKey = new System.Windows.Forms.ToolStripLabel();
		this.intactInconsistentKey = new System.Windows.Forms.ToolStripLabel();
		this.brokenLinkKey = new System.Windows.Forms.ToolStripLabel();
		this.brokenConnectionKey = new System.Windows.Forms.ToolStripLabel();
		this.menuStrip1 = new System.Windows.Forms.MenuStrip();
		this.dataTransferToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.transferDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.newLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.editLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.deleteSelectedLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.deleteBrokenLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.deleteAllLinksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.replaceSourceProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.panel1 = new System.Windows.Forms.Panel();
		( ( System.ComponentModel.ISupportInitialize ) ( this.dataLinksGrid ) ).BeginInit();
		this.toolStrip1.SuspendLayout();
		this.menuStrip1.SuspendLayout();
		this.panel1.SuspendLayout();
		this.SuspendLayout();
		//
		// dataLinksGrid
		//
		this.dataLinksGrid.AllowUserToAddRows = false;
		this.dataLinksGrid.AllowUserToDeleteRows = false;
		this.dataLinksGrid.AllowUserToResizeRows = false;
		this.dataLinksGrid.BackgroundColor = System.Drawing.Color.White;
		this.dataLinksGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.dataLinksGrid.Dock = System.Windows.Forms.DockStyle.Fill;
		this.dataLinksGrid.Location = new System.Drawing.Point( 0, 0 );
		this.dataLinksGrid.Name = "dataLinksGrid";
		this.dataLinksGrid.RowHeadersVisible = false;
		this.dataLinksGrid.RowHeadersWidth = 11;
		this.dataLinksGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		this.dataLinksGrid.Size = new System.Drawing.Size( 674, 280 );
		this.dataLinksGrid.TabIndex = 0;
		this.dataLinksGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler( this.dataLinksGrid_CellContentClick );
		//
		// imageList
		//
		this.imageList.ImageStream = ( ( System.Windows.Forms.ImageListStreamer ) ( resources.GetObject( "imageList.ImageStream" ) ) );
		this.imageList.TransparentColor = System.Drawing.Color.Transparent;
		this.imageList.Images.SetKeyName( 0, "LinkIntact.bmp" );
		this.imageList.Images.SetKeyName( 1, "NotEqual.bmp" );
		this.imageList.Images.SetKeyName( 2, "LinkBroken.bmp" );
		this.imageList.Images.SetKeyName( 3, "BrokenLink4.bmp" );
		//
		// toolStrip1
		//
		this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.keyLabel,
			this.intactConsistentKey,
			this.intactInconsistentKey,
			this.brokenLinkKey,
			this.brokenConnectionKey } );
		this.toolStrip1.Location = new System.Drawing.Point( 0, 304 );
		this.toolStrip1.Name = "toolStrip1";
		this.toolStrip1.Size = new System.Drawing.Size( 674, 25 );
		this.toolStrip1.TabIndex = 9;
		this.toolStrip1.Text = "toolStrip1";
		//
		// keyLabel
		//
		this.keyLabel.Name = "keyLabel";
		this.keyLabel.Size = new System.Drawing.Size( 53, 22 );
		this.keyLabel.Text = "    Key:    ";
		//
		// intactConsistentKey
		//
		this.intactConsistentKey.ImageTransparentColor = System.Drawing.Color.White;
		this.intactConsistentKey.Name = "intactConsistentKey";
		this.intactConsistentKey.Padding = new System.Windows.Forms.Padding( 10, 0, 0, 0 );
		this.intactConsistentKey.Size = new System.Drawing.Size( 104, 22 );
		this.intactConsistentKey.Text = "Intact consistent";
		//
		// intactInconsistentKey
		//
		this.intactInconsistentKey.ImageTransparentColor = System.Drawing.Color.White;
		this.intactInconsistentKey.Name = "intactInconsistentKey";
		this.intactInconsistentKey.Padding = new System.Windows.Forms.Padding( 10, 0, 0, 0 );
		this.intactInconsistentKey.Size = new System.Drawing.Size( 114, 22 );
		this.intactInconsistentKey.Text = "Intact inconsistent";
		//
		// brokenLinkKey
		//
		this.brokenLinkKey.ImageTransparentColor = System.Drawing.Color.White;
		this.brokenLinkKey.Name = "brokenLinkKey";
		this.brokenLinkKey.Padding = new System.Windows.Forms.Padding( 10, 0, 0, 0 );
		this.brokenLinkKey.Size = new System.Drawing.Size( 76, 22 );
		this.brokenLinkKey.Text = "Broken link";
		//
		// brokenConnectionKey
		//
		this.brokenConnectionKey.ImageTransparentColor = System.Drawing.Color.White;
		this.brokenConnectionKey.Name = "brokenConnectionKey";
		this.brokenConnectionKey.Padding = new System.Windows.Forms.Padding( 10, 0, 0, 0 );
		this.brokenConnectionKey.Size = new System.Drawing.Size( 117, 22 );
		this.brokenConnectionKey.Text = "Broken connection";
		//
		// menuStrip1
		//
		this.menuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.dataTransferToolStripMenuItem,
			this.editToolStripMenuItem } );
		this.menuStrip1.Location = new System.Drawing.Point( 0, 0 );
		this.menuStrip1.Name = "menuStrip1";
		this.menuStrip1.Size = new System.Drawing.Size( 674, 24 );
		this.menuStrip1.TabIndex = 10;
		this.menuStrip1.Text = "menuStrip1";
		//
		// dataTransferToolStripMenuItem
		//
		this.dataTransferToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.transferDataToolStripMenuItem,
			this.toolStripSeparator3,
			this.closeToolStripMenuItem } );
		this.dataTransferToolStripMenuItem.Name = "dataTransferToolStripMenuItem";
		this.dataTransferToolStripMenuItem.Size = new System.Drawing.Size( 43, 20 );
		this.dataTransferToolStripMenuItem.Text = "&Data";
		//
		// transferDataToolStripMenuItem
		//
		this.transferDataToolStripMenuItem.Image = ( ( System.Drawing.Image ) ( resources.GetObject( "transferDataToolStripMenuItem.Image" ) ) );
		this.transferDataToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.transferDataToolStripMenuItem.Name = "transferDataToolStripMenuItem";
		this.transferDataToolStripMenuItem.Size = new System.Drawing.Size( 144, 22 );
		this.transferDataToolStripMenuItem.Text = "&Transfer Data";
		this.transferDataToolStripMenuItem.Click += new System.EventHandler( this.transferDataToolStripMenuItem_Click );
		//
		// toolStripSeparator3
		//
		this.toolStripSeparator3.Name = "toolStripSeparator3";
		this.toolStripSeparator3.Size = new System.Drawing.Size( 141, 6 );
		//
		// closeToolStripMenuItem
		//
		this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
		this.closeToolStripMenuItem.Size = new System.Drawing.Size( 144, 22 );
		this.closeToolStripMenuItem.Text = "&Close";
		this.closeToolStripMenuItem.Click += new System.EventHandler( this.closeToolStripMenuItem_Click );
		//
		// editToolStripMenuItem
		//
		this.editToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.newLinkToolStripMenuItem,
			this.editLinkToolStripMenuItem,
			this.toolStripSeparator1,
			this.deleteSelectedLinkToolStripMenuItem,
			this.deleteBrokenLinkToolStripMenuItem,
			this.deleteAllLinksToolStripMenuItem,
			this.toolStripSeparator2,
			this.replaceSourceProjectToolStripMenuItem } );
		this.editToolStripMenuItem.Name = "editToolStripMenuItem";
		this.editToolStripMenuItem.Size = new System.Drawing.Size( 39, 20 );
		this.editToolStripMenuItem.Text = "&Edit";
		//
		// newLinkToolStripMenuItem
		//
		this.newLinkToolStripMenuItem.Name = "newLinkToolStripMenuItem";
		this.newLinkToolStripMenuItem.Size = new System.Drawing.Size( 203, 22 );
		this.newLinkToolStripMenuItem.Text = "&New Link...";
		this.newLinkToolStripMenuItem.Click += new System.EventHandler( this.newLinkToolStripMenuItem_Click );
		//
		// editLinkToolStripMenuItem
		//
		this.editLinkToolStripMenuItem.Name = "editLinkToolStripMenuItem";
		this.editLinkToolStripMenuItem.Size = new System.Drawing.Size( 203, 22 );
		this.editLinkToolStripMenuItem.Text = "&Edit Link...";
		this.editLinkToolStripMenuItem.Click += new System.EventHandler( this.editLinkToolStripMenuItem_Click );
		//
		// toolStripSeparator1
		//
		this.toolStripSeparator1.Name = "toolStripSeparator1";
		this.toolStripSeparator1.Size = new System.Drawing.Size( 200, 6 );
		//
		// deleteSelectedLinkToolStripMenuItem
		//
		this.deleteSelectedLinkToolStripMenuItem.Name = "deleteSelectedLinkToolStripMenuItem";
		this.deleteSelectedLinkToolStripMenuItem.Size = new System.Drawing.Size( 203, 22 );
		this.deleteSelectedLinkToolStripMenuItem.Text = "&Delete Selected Link";
		this.deleteSelectedLinkToolStripMenuItem.Click += new System.EventHandler( this.deleteSelectedLinkToolStripMenuItem_Click );
		//
		// deleteBrokenLinkToolStripMenuItem
		//
		this.deleteBrokenLinkToolStripMenuItem.Name = "deleteBrokenLinkToolStripMenuItem";
		this.deleteBrokenLinkToolStripMenuItem.Size = new System.Drawing.Size( 203, 22 );
		this.deleteBrokenLinkToolStripMenuItem.Text = "&Delete &Broken Links";
		this.deleteBrokenLinkToolStripMenuItem.Click += new System.EventHandler( this.deleteBrokenLinkToolStripMenuItem_Click );
		//
		// deleteAllLinksToolStripMenuItem
		//
		this.deleteAllLinksToolStripMenuItem.Name = "deleteAllLinksToolStripMenuItem";
		this.deleteAllLinksToolStripMenuItem.Size = new System.Drawing.Size( 203, 22 );
		this.deleteAllLinksToolStripMenuItem.Text = "Delete &All Links";
		this.deleteAllLinksToolStripMenuItem.Click += new System.EventHandler( this.deleteAllLinksToolStripMenuItem_Click );
		//
		// toolStripSeparator2
		//
		this.toolStripSeparator2.Name = "toolStripSeparator2";
		this.toolStripSeparator2.Size = new System.Drawing.Size( 200, 6 );
		//
		// replaceSourceProjectToolStripMenuItem
		//
		this.replaceSourceProjectToolStripMenuItem.Name = "replaceSourceProjectToolStripMenuItem";
		this.replaceSourceProjectToolStripMenuItem.Size = new System.Drawing.Size( 203, 22 );
		this.replaceSourceProjectToolStripMenuItem.Text = "&Replace Source Project...";
		this.replaceSourceProjectToolStripMenuItem.Click += new System.EventHandler( this.replaceSourceProjectToolStripMenuItem_Click );
		//
		// panel1
		//
		this.panel1.Controls.Add( this.dataLinksGrid );
		this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel1.Location = new System.Drawing.Point( 0, 24 );
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size( 674, 280 );
		this.panel1.TabIndex = 11;
		//
		// DataLinksForm
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size( 674, 329 );
		this.Controls.Add( this.panel1 );
		this.Controls.Add( this.toolStrip1 );
		this.Controls.Add( this.menuStrip1 );
		this.HelpButton = true;
		this.MainMenuStrip = this.menuStrip1;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "DataLinksForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Data Links";
		this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler( this.DataLinksForm_HelpButtonClicked );
		this.Load += new System.EventHandler( this.DataLinksForm_Load );
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler( this.DataLinksForm_HelpRequested );
		( ( System.ComponentModel.ISupportInitialize ) ( this.dataLinksGrid ) ).EndInit();
		this.toolStrip1.ResumeLayout( false );
		this.toolStrip1.PerformLayout();
		this.menuStrip1.ResumeLayout( false );
		this.menuStrip1.PerformLayout();
		this.panel1.ResumeLayout( false );
		this.ResumeLayout( false );
		this.PerformLayout();
	}
}
