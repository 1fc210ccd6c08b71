/*
 * Edits one track at a time out of a CMotorTable's power and brake sets, plotting each of the 800
 * samples as a one-pixel column with small marks at its pitch and volume, colored by the sample's
 * index. Mouse drags and Shift/Ctrl arrow keys set a column selection kept in _cursor. Set-index,
 * draw-line and paste then work only inside that selection, back up the track into _undo first and
 * set _edited. Drawing goes into the off-screen bitmap _line, which _cursor shares with the
 * picture box's graphics. Opening, creating or dropping a file calls initializeForm afterwards to
 * reset undo, selection and the shown track.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MotorEditor
{
	public class CMainForm : CEditorForm
	{
		/// <summary>
		/// Entry 0 is the grey used for samples with no index, and entries 1 to 8 are hues;
		/// drawLine maps an index with (Index-1)%8+1, so Index 0 gives -1%8+1 = 0 and Index 9 gives
		/// 8%8+1 = 1, sharing Index 1's color.
		/// </summary>
		private const int PENCOUNT = 9;
		/// <summary>
		/// Numbered items added after "None" in each index menu, so a stored Index runs from 0 to
		/// 16.
		/// </summary>
		private const int INDEXCOUNT = 16;
		/// <summary>
		/// Samples per track and also pixel columns of the plot; 800 is a valid selection end but
		/// not a sample position.
		/// </summary>
		private const int NUMOFDATA = 800;
		/// <summary>
		/// Turns a column into the displayed speed value, so column 500 shows as 100.
		/// </summary>
		private const float SCALE = 0.2f;
		private enum EDrive
		{
			Power,
			Brake,
		}
		private CLineDrawForm	_lineform = new CLineDrawForm();
		private CMotorTable		_table = new CMotorTable();
		/// <summary>
		/// True only between a left-button press and the release, so MouseMove extends the
		/// selection only while dragging.
		/// </summary>
		private bool			_drawing = false;
		private CUndoBuffer		_undo = new CUndoBuffer();
		private SLayer			_line;
		private CCursor			_cursor;
		private CMotorTrack		_currentTrack;
		/// <summary>
		/// The previously shown track, drawn underneath the current one in the paler brushes.
		/// </summary>
		private CMotorTrack		_backTrack;
		private SolidBrush[]	_indexBrush = new SolidBrush[PENCOUNT];
		private SolidBrush[]	_backBrush = new SolidBrush[PENCOUNT];

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuFileNew;
		private System.Windows.Forms.MenuItem mnuFileOpen;
		private System.Windows.Forms.MenuItem mnuFileSave;
		private System.Windows.Forms.MenuItem mnuFileSaveAs;
		private System.Windows.Forms.MenuItem mnuFileSep;
		private System.Windows.Forms.MenuItem mnuFileExit;
		private System.Windows.Forms.MenuItem mnuEdit;
		private System.Windows.Forms.MenuItem mnuEditUndo;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuHelpAbout;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.StatusBarPanel sbpText;
		private System.Windows.Forms.StatusBarPanel sbpCursor;
		private System.Windows.Forms.StatusBarPanel sbpArea;
		private System.Windows.Forms.MenuItem mnuSound;
		private System.Windows.Forms.MenuItem mnuEditSep1;
		private System.Windows.Forms.MenuItem mnuEditSelectAll;
		private System.Windows.Forms.MenuItem mnuEditCopy;
		private System.Windows.Forms.MenuItem mnuEditPaste;
		private System.Windows.Forms.MenuItem mnuEditSep2;
		private System.Windows.Forms.MenuItem mnuIndex;
		private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MenuItem mnuTrackPower;
		private System.Windows.Forms.MenuItem mnuPower1;
		private System.Windows.Forms.MenuItem mnuPower2;
		private System.Windows.Forms.MenuItem mnuTrackBrake;
		private System.Windows.Forms.MenuItem mnuBrake1;
		private System.Windows.Forms.MenuItem mnuConSep;
		private System.Windows.Forms.MenuItem mnuConCopy;
		private System.Windows.Forms.MenuItem mnuConPaste;
		private System.Windows.Forms.MenuItem mnuConIndex;
		private System.Windows.Forms.StatusBarPanel sbpTrack;
		private System.Windows.Forms.MenuItem mnuDrawLine;
		private System.Windows.Forms.MenuItem mnuConDrawLine;
		private System.Windows.Forms.StatusBarPanel sbpData;
		private System.Windows.Forms.MenuItem mnuBrake2;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		public CMainForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			Color[]	color_index = new Color[PENCOUNT]
			{
				Color.FromArgb(128, 128, 128),
				Color.FromArgb(192, 0, 0),
				Color.FromArgb(192, 128, 0),
				Color.FromArgb(192, 192, 0),
				Color.FromArgb(0, 192, 0),
				Color.FromArgb(0, 192, 192),
				Color.FromArgb(0, 0, 192),
				Color.FromArgb(128, 0, 192),
				Color.FromArgb(192, 0, 128),
			};
			// Paler partners of color_index in the same order, used for _backTrack.
			Color[]	color_backnd = new Color[PENCOUNT]
			{
				Color.FromArgb(224, 224, 224),
				Color.FromArgb(240, 192, 192),
				Color.FromArgb(240, 224, 192),
				Color.FromArgb(240, 240, 192),
				Color.FromArgb(192, 240, 192),
				Color.FromArgb(192, 240, 240),
				Color.FromArgb(192, 192, 240),
				Color.FromArgb(224, 192, 240),
				Color.FromArgb(240, 192, 224),
			};
			for (int i=0; i<PENCOUNT; i++)
			{
				_indexBrush[i] = new SolidBrush(color_index[i]);
				_backBrush[i] = new SolidBrush(color_backnd[i]);
			}

			// Both the Sound menu and the context menu get the same item set, all routed to
			// changeIndex.
			addIndexItem(this.mnuIndex);
			addIndexItem(this.mnuConIndex);

			// Sized from the picture box as InitializeComponent left it, so this must follow that
			// call.
			_line.Image = new Bitmap(this.pictureBox1.Width, this.pictureBox1.Height);
			_line.Graphics = Graphics.FromImage(_line.Image);
			_line.Graphics.Clear(this.pictureBox1.BackColor);
			// The cursor is given both the on-screen graphics and the bitmap, and draws the
			// selection with a half-transparent blue brush.
			_cursor = new CCursor(this.pictureBox1.CreateGraphics(), _line.Image, new SolidBrush(Color.FromArgb(128, 0, 128, 255)));
			_cursor.Scale = SCALE;

			// Needs _cursor and _line, so it has to come last.
			initializeForm();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Drawing resources are released whatever the value of disposing.
			_line.Graphics.Dispose();
			_line.Image.Dispose();
			_cursor.Dispose();
			for (int i=0; i<PENCOUNT; i++)
			{
				_indexBrush[i].Dispose();
				_backBrush[i].Dispose();
			}

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CMainForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuConCopy = new System.Windows.Forms.MenuItem();
			this.mnuConPaste = new System.Windows.Forms.MenuItem();
			this.mnuConSep = new System.Windows.Forms.MenuItem();
			this.mnuConIndex = new System.Windows.Forms.MenuItem();
			this.mnuConDrawLine = new System.Windows.Forms.MenuItem();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileNew = new System.Windows.Forms.MenuItem();
			this.mnuFileOpen = new System.Windows.Forms.MenuItem();
			this.mnuFileSave = new System.Windows.Forms.MenuItem();
			this.mnuFileSaveAs = new System.Windows.Forms.MenuItem();
			this.mnuFileSep = new System.Windows.Forms.MenuItem();
			this.mnuFileExit = new System.Windows.Forms.MenuItem();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuEditUndo = new System.Windows.Forms.MenuItem();
			this.mnuEditSep1 = new System.Windows.Forms.MenuItem();
			this.mnuEditCopy = new System.Windows.Forms.MenuItem();
			this.mnuEditPaste = new System.Windows.Forms.MenuItem();
			this.mnuEditSep2 = new System.Windows.Forms.MenuItem();
			this.mnuEditSelectAll = new System.Windows.Forms.MenuItem();
			this.mnuView = new System.Windows.Forms.MenuItem();
			this.mnuTrackPower = new System.Windows.Forms.MenuItem();
			this.mnuPower1 = new System.Windows.Forms.MenuItem();
			this.mnuPower2 = new System.Windows.Forms.MenuItem();
			this.mnuTrackBrake = new System.Windows.Forms.MenuItem();
			this.mnuBrake1 = new System.Windows.Forms.MenuItem();
			this.mnuBrake2 = new System.Windows.Forms.MenuItem();
			this.mnuSound = new System.Windows.Forms.MenuItem();
			this.mnuIndex = new System.Windows.Forms.MenuItem();
			this.mnuDrawLine = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.sbpText = new System.Windows.Forms.StatusBarPanel();
			this.sbpTrack = new System.Windows.Forms.StatusBarPanel();
			this.sbpCursor = new System.Windows.Forms.StatusBarPanel();
			this.sbpData = new System.Windows.Forms.StatusBarPanel();
			this.sbpArea = new System.Windows.Forms.StatusBarPanel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.sbpText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTrack)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpCursor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpArea)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleDescription = ((string)(resources.GetObject("pictureBox1.AccessibleDescription")));
			this.pictureBox1.AccessibleName = ((string)(resources.GetObject("pictureBox1.AccessibleName")));
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox1.Anchor")));
			this.pictureBox1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.ContextMenu = this.contextMenu1;
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Cross;
			this.pictureBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox1.Dock")));
			this.pictureBox1.Enabled = ((bool)(resources.GetObject("pictureBox1.Enabled")));
			this.pictureBox1.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox1.Font")));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox1.ImeMode")));
			this.pictureBox1.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox1.Location")));
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox1.RightToLeft")));
			this.pictureBox1.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox1.Size")));
			this.pictureBox1.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox1.SizeMode")));
			this.pictureBox1.TabIndex = ((int)(resources.GetObject("pictureBox1.TabIndex")));
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
			this.pictureBox1.Visible = ((bool)(resources.GetObject("pictureBox1.Visible")));
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
			this.pictureBox1.DoubleClick += new System.EventHandler(this.mnuEditSelectAll_Click);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuConCopy,
																						 this.mnuConPaste,
																						 this.mnuConSep,
																						 this.mnuConIndex,
																						 this.mnuConDrawLine});
			this.contextMenu1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenu1.RightToLeft")));
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// mnuConCopy
			// 
			this.mnuConCopy.Enabled = ((bool)(resources.GetObject("mnuConCopy.Enabled")));
			this.mnuConCopy.Index = 0;
			this.mnuConCopy.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuConCopy.Shortcut")));
			this.mnuConCopy.ShowShortcut = ((bool)(resources.GetObject("mnuConCopy.ShowShortcut")));
			this.mnuConCopy.Text = resources.GetString("mnuConCopy.Text");
			this.mnuConCopy.Visible = ((bool)(resources.GetObject("mnuConCopy.Visible")));
			this.mnuConCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
			// 
			// mnuConPaste
			// 
			this.mnuConPaste.Enabled = ((bool)(resources.GetObject("mnuConPaste.Enabled")));
			this.mnuConPaste.Index = 1;
			this.mnuConPaste.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuConPaste.Shortcut")));
			this.mnuConPaste.ShowShortcut = ((bool)(resources.GetObject("mnuConPaste.ShowShortcut")));
			this.mnuConPaste.Text = resources.GetString("mnuConPaste.Text");
			this.mnuConPaste.Visible = ((bool)(resources.GetObject("mnuConPaste.Visible")));
			this.mnuConPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
			// 
			// mnuConSep
			// 
			this.mnuConSep.Enabled = ((bool)(resources.GetObject("mnuConSep.Enabled")));
			this.mnuConSep.Index = 2;
			this.mnuConSep.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuConSep.Shortcut")));
			this.mnuConSep.ShowShortcut = ((bool)(resources.GetObject("mnuConSep.ShowShortcut")));
			this.mnuConSep.Text = resources.GetString("mnuConSep.Text");
			this.mnuConSep.Visible = ((bool)(resources.GetObject("mnuConSep.Visible")));
			// 
			// mnuConIndex
			// 
			this.mnuConIndex.Enabled = ((bool)(resources.GetObject("mnuConIndex.Enabled")));
			this.mnuConIndex.Index = 3;
			this.mnuConIndex.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuConIndex.Shortcut")));
			this.mnuConIndex.ShowShortcut = ((bool)(resources.GetObject("mnuConIndex.ShowShortcut")));
			this.mnuConIndex.Text = resources.GetString("mnuConIndex.Text");
			this.mnuConIndex.Visible = ((bool)(resources.GetObject("mnuConIndex.Visible")));
			// 
			// mnuConDrawLine
			// 
			this.mnuConDrawLine.Enabled = ((bool)(resources.GetObject("mnuConDrawLine.Enabled")));
			this.mnuConDrawLine.Index = 4;
			this.mnuConDrawLine.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuConDrawLine.Shortcut")));
			this.mnuConDrawLine.ShowShortcut = ((bool)(resources.GetObject("mnuConDrawLine.ShowShortcut")));
			this.mnuConDrawLine.Text = resources.GetString("mnuConDrawLine.Text");
			this.mnuConDrawLine.Visible = ((bool)(resources.GetObject("mnuConDrawLine.Visible")));
			this.mnuConDrawLine.Click += new System.EventHandler(this.mnuDrawLine_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuFile,
																					  this.mnuEdit,
																					  this.mnuView,
																					  this.mnuSound,
																					  this.mnuHelp});
			this.mainMenu1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainMenu1.RightToLeft")));
			// 
			// mnuFile
			// 
			this.mnuFile.Enabled = ((bool)(resources.GetObject("mnuFile.Enabled")));
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuFileNew,
																					this.mnuFileOpen,
																					this.mnuFileSave,
																					this.mnuFileSaveAs,
																					this.mnuFileSep,
																					this.mnuFileExit});
			this.mnuFile.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFile.Shortcut")));
			this.mnuFile.ShowShortcut = ((bool)(resources.GetObject("mnuFile.ShowShortcut")));
			this.mnuFile.Text = resources.GetString("mnuFile.Text");
			this.mnuFile.Visible = ((bool)(resources.GetObject("mnuFile.Visible")));
			// 
			// mnuFileNew
			// 
			this.mnuFileNew.Enabled = ((bool)(resources.GetObject("mnuFileNew.Enabled")));
			this.mnuFileNew.Index = 0;
			this.mnuFileNew.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileNew.Shortcut")));
			this.mnuFileNew.ShowShortcut = ((bool)(resources.GetObject("mnuFileNew.ShowShortcut")));
			this.mnuFileNew.Text = resources.GetString("mnuFileNew.Text");
			this.mnuFileNew.Visible = ((bool)(resources.GetObject("mnuFileNew.Visible")));
			this.mnuFileNew.Click += new System.EventHandler(this.mnuFileNew_Click);
			// 
			// mnuFileOpen
			// 
			this.mnuFileOpen.Enabled = ((bool)(resources.GetObject("mnuFileOpen.Enabled")));
			this.mnuFileOpen.Index = 1;
			this.mnuFileOpen.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileOpen.Shortcut")));
			this.mnuFileOpen.ShowShortcut = ((bool)(resources.GetObject("mnuFileOpen.ShowShortcut")));
			this.mnuFileOpen.Text = resources.GetString("mnuFileOpen.Text");
			this.mnuFileOpen.Visible = ((bool)(resources.GetObject("mnuFileOpen.Visible")));
			this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
			// 
			// mnuFileSave
			// 
			this.mnuFileSave.Enabled = ((bool)(resources.GetObject("mnuFileSave.Enabled")));
			this.mnuFileSave.Index = 2;
			this.mnuFileSave.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSave.Shortcut")));
			this.mnuFileSave.ShowShortcut = ((bool)(resources.GetObject("mnuFileSave.ShowShortcut")));
			this.mnuFileSave.Text = resources.GetString("mnuFileSave.Text");
			this.mnuFileSave.Visible = ((bool)(resources.GetObject("mnuFileSave.Visible")));
			this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
			// 
			// mnuFileSaveAs
			// 
			this.mnuFileSaveAs.Enabled = ((bool)(resources.GetObject("mnuFileSaveAs.Enabled")));
			this.mnuFileSaveAs.Index = 3;
			this.mnuFileSaveAs.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSaveAs.Shortcut")));
			this.mnuFileSaveAs.ShowShortcut = ((bool)(resources.GetObject("mnuFileSaveAs.ShowShortcut")));
			this.mnuFileSaveAs.Text = resources.GetString("mnuFileSaveAs.Text");
			this.mnuFileSaveAs.Visible = ((bool)(resources.GetObject("mnuFileSaveAs.Visible")));
			this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
			// 
			// mnuFileSep
			// 
			this.mnuFileSep.Enabled = ((bool)(resources.GetObject("mnuFileSep.Enabled")));
			this.mnuFileSep.Index = 4;
			this.mnuFileSep.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileSep.Shortcut")));
			this.mnuFileSep.ShowShortcut = ((bool)(resources.GetObject("mnuFileSep.ShowShortcut")));
			this.mnuFileSep.Text = resources.GetString("mnuFileSep.Text");
			this.mnuFileSep.Visible = ((bool)(resources.GetObject("mnuFileSep.Visible")));
			// 
			// mnuFileExit
			// 
			this.mnuFileExit.Enabled = ((bool)(resources.GetObject("mnuFileExit.Enabled")));
			this.mnuFileExit.Index = 5;
			this.mnuFileExit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileExit.Shortcut")));
			this.mnuFileExit.ShowShortcut = ((bool)(resources.GetObject("mnuFileExit.ShowShortcut")));
			this.mnuFileExit.Text = resources.GetString("mnuFileExit.Text");
			this.mnuFileExit.Visible = ((bool)(resources.GetObject("mnuFileExit.Visible")));
			this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
			// 
			// mnuEdit
			// 
			this.mnuEdit.Enabled = ((bool)(resources.GetObject("mnuEdit.Enabled")));
			this.mnuEdit.Index = 1;
			this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuEditUndo,
																					this.mnuEditSep1,
																					this.mnuEditCopy,
																					this.mnuEditPaste,
																					this.mnuEditSep2,
																					this.mnuEditSelectAll});
			this.mnuEdit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEdit.Shortcut")));
			this.mnuEdit.ShowShortcut = ((bool)(resources.GetObject("mnuEdit.ShowShortcut")));
			this.mnuEdit.Text = resources.GetString("mnuEdit.Text");
			this.mnuEdit.Visible = ((bool)(resources.GetObject("mnuEdit.Visible")));
			this.mnuEdit.Popup += new System.EventHandler(this.mnuEdit_Popup);
			// 
			// mnuEditUndo
			// 
			this.mnuEditUndo.Enabled = ((bool)(resources.GetObject("mnuEditUndo.Enabled")));
			this.mnuEditUndo.Index = 0;
			this.mnuEditUndo.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditUndo.Shortcut")));
			this.mnuEditUndo.ShowShortcut = ((bool)(resources.GetObject("mnuEditUndo.ShowShortcut")));
			this.mnuEditUndo.Text = resources.GetString("mnuEditUndo.Text");
			this.mnuEditUndo.Visible = ((bool)(resources.GetObject("mnuEditUndo.Visible")));
			this.mnuEditUndo.Click += new System.EventHandler(this.mnuEditUndo_Click);
			// 
			// mnuEditSep1
			// 
			this.mnuEditSep1.Enabled = ((bool)(resources.GetObject("mnuEditSep1.Enabled")));
			this.mnuEditSep1.Index = 1;
			this.mnuEditSep1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditSep1.Shortcut")));
			this.mnuEditSep1.ShowShortcut = ((bool)(resources.GetObject("mnuEditSep1.ShowShortcut")));
			this.mnuEditSep1.Text = resources.GetString("mnuEditSep1.Text");
			this.mnuEditSep1.Visible = ((bool)(resources.GetObject("mnuEditSep1.Visible")));
			// 
			// mnuEditCopy
			// 
			this.mnuEditCopy.Enabled = ((bool)(resources.GetObject("mnuEditCopy.Enabled")));
			this.mnuEditCopy.Index = 2;
			this.mnuEditCopy.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditCopy.Shortcut")));
			this.mnuEditCopy.ShowShortcut = ((bool)(resources.GetObject("mnuEditCopy.ShowShortcut")));
			this.mnuEditCopy.Text = resources.GetString("mnuEditCopy.Text");
			this.mnuEditCopy.Visible = ((bool)(resources.GetObject("mnuEditCopy.Visible")));
			this.mnuEditCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
			// 
			// mnuEditPaste
			// 
			this.mnuEditPaste.Enabled = ((bool)(resources.GetObject("mnuEditPaste.Enabled")));
			this.mnuEditPaste.Index = 3;
			this.mnuEditPaste.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditPaste.Shortcut")));
			this.mnuEditPaste.ShowShortcut = ((bool)(resources.GetObject("mnuEditPaste.ShowShortcut")));
			this.mnuEditPaste.Text = resources.GetString("mnuEditPaste.Text");
			this.mnuEditPaste.Visible = ((bool)(resources.GetObject("mnuEditPaste.Visible")));
			this.mnuEditPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
			// 
			// mnuEditSep2
			// 
			this.mnuEditSep2.Enabled = ((bool)(resources.GetObject("mnuEditSep2.Enabled")));
			this.mnuEditSep2.Index = 4;
			this.mnuEditSep2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditSep2.Shortcut")));
			this.mnuEditSep2.ShowShortcut = ((bool)(resources.GetObject("mnuEditSep2.ShowShortcut")));
			this.mnuEditSep2.Text = resources.GetString("mnuEditSep2.Text");
			this.mnuEditSep2.Visible = ((bool)(resources.GetObject("mnuEditSep2.Visible")));
			// 
			// mnuEditSelectAll
			// 
			this.mnuEditSelectAll.Enabled = ((bool)(resources.GetObject("mnuEditSelectAll.Enabled")));
			this.mnuEditSelectAll.Index = 5;
			this.mnuEditSelectAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditSelectAll.Shortcut")));
			this.mnuEditSelectAll.ShowShortcut = ((bool)(resources.GetObject("mnuEditSelectAll.ShowShortcut")));
			this.mnuEditSelectAll.Text = resources.GetString("mnuEditSelectAll.Text");
			this.mnuEditSelectAll.Visible = ((bool)(resources.GetObject("mnuEditSelectAll.Visible")));
			this.mnuEditSelectAll.Click += new System.EventHandler(this.mnuEditSelectAll_Click);
			// 
			// mnuView
			// 
			this.mnuView.Enabled = ((bool)(resources.GetObject("mnuView.Enabled")));
			this.mnuView.Index = 2;
			this.mnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuTrackPower,
																					this.mnuTrackBrake});
			this.mnuView.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuView.Shortcut")));
			this.mnuView.ShowShortcut = ((bool)(resources.GetObject("mnuView.ShowShortcut")));
			this.mnuView.Text = resources.GetString("mnuView.Text");
			this.mnuView.Visible = ((bool)(resources.GetObject("mnuView.Visible")));
			// 
			// mnuTrackPower
			// 
			this.mnuTrackPower.Enabled = ((bool)(resources.GetObject("mnuTrackPower.Enabled")));
			this.mnuTrackPower.Index = 0;
			this.mnuTrackPower.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mnuPower1,
																						  this.mnuPower2});
			this.mnuTrackPower.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuTrackPower.Shortcut")));
			this.mnuTrackPower.ShowShortcut = ((bool)(resources.GetObject("mnuTrackPower.ShowShortcut")));
			this.mnuTrackPower.Text = resources.GetString("mnuTrackPower.Text");
			this.mnuTrackPower.Visible = ((bool)(resources.GetObject("mnuTrackPower.Visible")));
			// 
			// mnuPower1
			// 
			this.mnuPower1.Enabled = ((bool)(resources.GetObject("mnuPower1.Enabled")));
			this.mnuPower1.Index = 0;
			this.mnuPower1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPower1.Shortcut")));
			this.mnuPower1.ShowShortcut = ((bool)(resources.GetObject("mnuPower1.ShowShortcut")));
			this.mnuPower1.Text = resources.GetString("mnuPower1.Text");
			this.mnuPower1.Visible = ((bool)(resources.GetObject("mnuPower1.Visible")));
			this.mnuPower1.Click += new System.EventHandler(this.mnuPower_Click);
			// 
			// mnuPower2
			// 
			this.mnuPower2.Enabled = ((bool)(resources.GetObject("mnuPower2.Enabled")));
			this.mnuPower2.Index = 1;
			this.mnuPower2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPower2.Shortcut")));
			this.mnuPower2.ShowShortcut = ((bool)(resources.GetObject("mnuPower2.ShowShortcut")));
			this.mnuPower2.Text = resources.GetString("mnuPower2.Text");
			this.mnuPower2.Visible = ((bool)(resources.GetObject("mnuPower2.Visible")));
			this.mnuPower2.Click += new System.EventHandler(this.mnuPower_Click);
			// 
			// mnuTrackBrake
			// 
			this.mnuTrackBrake.Enabled = ((bool)(resources.GetObject("mnuTrackBrake.Enabled")));
			this.mnuTrackBrake.Index = 1;
			this.mnuTrackBrake.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mnuBrake1,
																						  this.mnuBrake2});
			this.mnuTrackBrake.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuTrackBrake.Shortcut")));
			this.mnuTrackBrake.ShowShortcut = ((bool)(resources.GetObject("mnuTrackBrake.ShowShortcut")));
			this.mnuTrackBrake.Text = resources.GetString("mnuTrackBrake.Text");
			this.mnuTrackBrake.Visible = ((bool)(resources.GetObject("mnuTrackBrake.Visible")));
			// 
			// mnuBrake1
			// 
			this.mnuBrake1.Enabled = ((bool)(resources.GetObject("mnuBrake1.Enabled")));
			this.mnuBrake1.Index = 0;
			this.mnuBrake1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuBrake1.Shortcut")));
			this.mnuBrake1.ShowShortcut = ((bool)(resources.GetObject("mnuBrake1.ShowShortcut")));
			this.mnuBrake1.Text = resources.GetString("mnuBrake1.Text");
			this.mnuBrake1.Visible = ((bool)(resources.GetObject("mnuBrake1.Visible")));
			this.mnuBrake1.Click += new System.EventHandler(this.mnuBrake_Click);
			// 
			// mnuBrake2
			// 
			this.mnuBrake2.Enabled = ((bool)(resources.GetObject("mnuBrake2.Enabled")));
			this.mnuBrake2.Index = 1;
			this.mnuBrake2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuBrake2.Shortcut")));
			this.mnuBrake2.ShowShortcut = ((bool)(resources.GetObject("mnuBrake2.ShowShortcut")));
			this.mnuBrake2.Text = resources.GetString("mnuBrake2.Text");
			this.mnuBrake2.Visible = ((bool)(resources.GetObject("mnuBrake2.Visible")));
			this.mnuBrake2.Click += new System.EventHandler(this.mnuBrake_Click);
			// 
			// mnuSound
			// 
			this.mnuSound.Enabled = ((bool)(resources.GetObject("mnuSound.Enabled")));
			this.mnuSound.Index = 3;
			this.mnuSound.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnuIndex,
																					 this.mnuDrawLine});
			this.mnuSound.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSound.Shortcut")));
			this.mnuSound.ShowShortcut = ((bool)(resources.GetObject("mnuSound.ShowShortcut")));
			this.mnuSound.Text = resources.GetString("mnuSound.Text");
			this.mnuSound.Visible = ((bool)(resources.GetObject("mnuSound.Visible")));
			this.mnuSound.Popup += new System.EventHandler(this.mnuSound_Popup);
			// 
			// mnuIndex
			// 
			this.mnuIndex.Enabled = ((bool)(resources.GetObject("mnuIndex.Enabled")));
			this.mnuIndex.Index = 0;
			this.mnuIndex.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuIndex.Shortcut")));
			this.mnuIndex.ShowShortcut = ((bool)(resources.GetObject("mnuIndex.ShowShortcut")));
			this.mnuIndex.Text = resources.GetString("mnuIndex.Text");
			this.mnuIndex.Visible = ((bool)(resources.GetObject("mnuIndex.Visible")));
			// 
			// mnuDrawLine
			// 
			this.mnuDrawLine.Enabled = ((bool)(resources.GetObject("mnuDrawLine.Enabled")));
			this.mnuDrawLine.Index = 1;
			this.mnuDrawLine.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuDrawLine.Shortcut")));
			this.mnuDrawLine.ShowShortcut = ((bool)(resources.GetObject("mnuDrawLine.ShowShortcut")));
			this.mnuDrawLine.Text = resources.GetString("mnuDrawLine.Text");
			this.mnuDrawLine.Visible = ((bool)(resources.GetObject("mnuDrawLine.Visible")));
			this.mnuDrawLine.Click += new System.EventHandler(this.mnuDrawLine_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Enabled = ((bool)(resources.GetObject("mnuHelp.Enabled")));
			this.mnuHelp.Index = 4;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuHelpAbout});
			this.mnuHelp.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHelp.Shortcut")));
			this.mnuHelp.ShowShortcut = ((bool)(resources.GetObject("mnuHelp.ShowShortcut")));
			this.mnuHelp.Text = resources.GetString("mnuHelp.Text");
			this.mnuHelp.Visible = ((bool)(resources.GetObject("mnuHelp.Visible")));
			// 
			// mnuHelpAbout
			// 
			this.mnuHelpAbout.Enabled = ((bool)(resources.GetObject("mnuHelpAbout.Enabled")));
			this.mnuHelpAbout.Index = 0;
			this.mnuHelpAbout.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHelpAbout.Shortcut")));
			this.mnuHelpAbout.ShowShortcut = ((bool)(resources.GetObject("mnuHelpAbout.ShowShortcut")));
			this.mnuHelpAbout.Text = resources.GetString("mnuHelpAbout.Text");
			this.mnuHelpAbout.Visible = ((bool)(resources.GetObject("mnuHelpAbout.Visible")));
			this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
			// 
			// statusBar1
			// 
			this.statusBar1.AccessibleDescription = ((string)(resources.GetObject("statusBar1.AccessibleDescription")));
			this.statusBar1.AccessibleName = ((string)(resources.GetObject("statusBar1.AccessibleName")));
			this.statusBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBar1.Anchor")));
			this.statusBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBar1.BackgroundImage")));
			this.statusBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBar1.Dock")));
			this.statusBar1.Enabled = ((bool)(resources.GetObject("statusBar1.Enabled")));
			this.statusBar1.Font = ((System.Drawing.Font)(resources.GetObject("statusBar1.Font")));
			this.statusBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBar1.ImeMode")));
			this.statusBar1.Location = ((System.Drawing.Point)(resources.GetObject("statusBar1.Location")));
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.sbpText,
																						  this.sbpTrack,
																						  this.sbpCursor,
																						  this.sbpData,
																						  this.sbpArea});
			this.statusBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBar1.RightToLeft")));
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = ((System.Drawing.Size)(resources.GetObject("statusBar1.Size")));
			this.statusBar1.TabIndex = ((int)(resources.GetObject("statusBar1.TabIndex")));
			this.statusBar1.Text = resources.GetString("statusBar1.Text");
			this.statusBar1.Visible = ((bool)(resources.GetObject("statusBar1.Visible")));
			// 
			// sbpText
			// 
			this.sbpText.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpText.Alignment")));
			this.sbpText.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.sbpText.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Sunken;
			this.sbpText.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpText.Icon")));
			this.sbpText.MinWidth = ((int)(resources.GetObject("sbpText.MinWidth")));
			this.sbpText.Text = resources.GetString("sbpText.Text");
			this.sbpText.ToolTipText = resources.GetString("sbpText.ToolTipText");
			this.sbpText.Width = ((int)(resources.GetObject("sbpText.Width")));
			// 
			// sbpTrack
			// 
			this.sbpTrack.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpTrack.Alignment")));
			this.sbpTrack.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Sunken;
			this.sbpTrack.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpTrack.Icon")));
			this.sbpTrack.MinWidth = ((int)(resources.GetObject("sbpTrack.MinWidth")));
			this.sbpTrack.Text = resources.GetString("sbpTrack.Text");
			this.sbpTrack.ToolTipText = resources.GetString("sbpTrack.ToolTipText");
			this.sbpTrack.Width = ((int)(resources.GetObject("sbpTrack.Width")));
			// 
			// sbpCursor
			// 
			this.sbpCursor.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpCursor.Alignment")));
			this.sbpCursor.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Sunken;
			this.sbpCursor.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpCursor.Icon")));
			this.sbpCursor.MinWidth = ((int)(resources.GetObject("sbpCursor.MinWidth")));
			this.sbpCursor.Text = resources.GetString("sbpCursor.Text");
			this.sbpCursor.ToolTipText = resources.GetString("sbpCursor.ToolTipText");
			this.sbpCursor.Width = ((int)(resources.GetObject("sbpCursor.Width")));
			// 
			// sbpData
			// 
			this.sbpData.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpData.Alignment")));
			this.sbpData.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Sunken;
			this.sbpData.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpData.Icon")));
			this.sbpData.MinWidth = ((int)(resources.GetObject("sbpData.MinWidth")));
			this.sbpData.Text = resources.GetString("sbpData.Text");
			this.sbpData.ToolTipText = resources.GetString("sbpData.ToolTipText");
			this.sbpData.Width = ((int)(resources.GetObject("sbpData.Width")));
			// 
			// sbpArea
			// 
			this.sbpArea.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpArea.Alignment")));
			this.sbpArea.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Sunken;
			this.sbpArea.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpArea.Icon")));
			this.sbpArea.MinWidth = ((int)(resources.GetObject("sbpArea.MinWidth")));
			this.sbpArea.Text = resources.GetString("sbpArea.Text");
			this.sbpArea.ToolTipText = resources.GetString("sbpArea.ToolTipText");
			this.sbpArea.Width = ((int)(resources.GetObject("sbpArea.Width")));
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = ((string)(resources.GetObject("panel1.AccessibleDescription")));
			this.panel1.AccessibleName = ((string)(resources.GetObject("panel1.AccessibleName")));
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.pictureBox1});
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// CMainForm
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AllowDrop = true;
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.statusBar1});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.KeyPreview = true;
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.Menu = this.mainMenu1;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "CMainForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CMainForm_KeyDown);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.CMainForm_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.CMainForm_DragEnter);
			((System.ComponentModel.ISupportInitialize)(this.sbpText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTrack)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpCursor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpArea)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The item's position is stored as the Index, so "None" stores 0 and item "15" stores 16;
		/// the loop covers Lower up to but not including Upper.
		/// </summary>
		private void changeIndex(object sender, EventArgs e)
		{
			_undo.Backup(_currentTrack);
			int	index = ((MenuItem)sender).Index;
			for (int i=_cursor.Lower; i<_cursor.Upper; i++)
			{
				_currentTrack.Data[i].Index = index;
			}
			drawLineCursor();
			_edited = true;
		}
		/// <summary>
		/// Items are inserted at explicit positions, so a stored Index matches its position in the
		/// menu.
		/// </summary>
		private void addIndexItem(MenuItem mi)
		{
			MenuItem	mi2;
			mi2 = new MenuItem("&None");
			mi.MenuItems.Add(0, mi2);
			mi2.Click += new EventHandler(this.changeIndex);
			for (int i=0; i<INDEXCOUNT; i++)
			{
				mi2 = new MenuItem(i.ToString());
				mi.MenuItems.Add(i+1, mi2);
				mi2.Click += new EventHandler(this.changeIndex);
			}
		}

		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Built from the old selection before it is reset, so the old highlight is
				// redrawn.
				Rectangle	paintregion = new Rectangle(_cursor.Lower, 0, _cursor.Upper - _cursor.Lower, this.pictureBox1.Height);
				_cursor.SelectionStart = e.X;
				_cursor.SelectionEnd = e.X;
				_cursor.Draw(paintregion);
				this.sbpArea.Text = _cursor.Text;
				_drawing = true;
			}
		}

		private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Clamped to 0..800; 800 has no sample, hence the x < NUMOFDATA check below.
			int	x = Math.Min(Math.Max(e.X, 0), NUMOFDATA);
			// Y is flipped so the bottom row reads 0.
			sbpCursor.Text = (SCALE * x).ToString() + ", " + (this.pictureBox1.Height - 1 - e.Y).ToString();
			if (x < NUMOFDATA)
			{
				string	stridx;
				// Minus one so a stored 0 shows as "None" and stored 1 shows as 0, matching the
				// menu text.
				int		idx = _currentTrack.Data[x].Index - 1;
				if (idx == -1)
					stridx = "None";
				else
					stridx = idx.ToString();
				sbpData.Text = stridx + ", " + _currentTrack.Data[x].Pitch + ", " + _currentTrack.Data[x].Volume;
			}
			else
			{
				sbpData.Text = "";
			}
			if (_drawing)
			{
				int		delta;
				int		offs;
				int		height;
				Rectangle	paintregion;
				// Only the columns between the old end and x are redrawn; an end of 100 moved to
				// 130 gives a region from 100, 30 wide.
				delta = Math.Max(x, _cursor.SelectionEnd) - Math.Min(x, _cursor.SelectionEnd);
				offs = Math.Min(x, _cursor.SelectionEnd);
				height = this.pictureBox1.Height;
				paintregion = new Rectangle(offs, 0, delta, height);
				_cursor.SelectionEnd = x;
				_cursor.Draw(paintregion);
				sbpArea.Text = _cursor.Text;
			}
		}

		private void mnuDrawLine_Click(object sender, System.EventArgs e)
		{
			// The selection is passed in speed units, so columns 100..200 become 20..40.
			_lineform.SetSpeed(SCALE * _cursor.Lower, SCALE * _cursor.Upper);
			if (_lineform.ShowDialog() == DialogResult.OK)
			{
				_undo.Backup(_currentTrack);
				float	a = _lineform.Slope;
				float	b = _lineform.Intercept;
				// Pen 1 writes volume clamped to 0..127, any other pen writes pitch clamped to
				// 0..400; with slope 2, intercept 10 and column 100 the value is 2*20+10 = 50.
				if (_lineform.Pen == 1)
				{
					for (int i=_cursor.Lower; i<_cursor.Upper; i++)
					{
						_currentTrack.Data[i].Volume = Math.Min(Math.Max((int)(a*SCALE*i + b), 0), 127);
					}
				}
				else
				{
					for (int i=_cursor.Lower; i<_cursor.Upper; i++)
					{
						_currentTrack.Data[i].Pitch = Math.Min(Math.Max((int)(a*SCALE*i + b), 0), 400);
					}
				}
				drawLineCursor();
				_edited = true;
			}
		}

		private void mnuFileOpen_Click(object sender, System.EventArgs e)
		{
			if (openFile())
				initializeForm();
		}

		private void drawLine(int lower, int upper)
		{
			Rectangle	paintregion = new Rectangle(lower, 0, upper - lower,  this.pictureBox1.Height);
			// Clipped so Clear and the marks touch only this range of the bitmap.
			_line.Graphics.SetClip(paintregion);
			_line.Graphics.Clear(Color.WhiteSmoke);
			for (int i=lower; i<upper; i++)
			{
				Brush	brushIndex = _indexBrush[(_currentTrack.Data[i].Index - 1) % 8 + 1];
				Brush	brushBack = _backBrush[(_backTrack.Data[i].Index - 1) % 8 + 1];
				// Values are measured up from two pixels above the bottom, and each mark is 1 by 3
				// pixels.
				int		height = (this.pictureBox1.Height - 2);
				// Background marks come first so the current track's marks are drawn over them.
				_line.Graphics.FillRectangle(brushBack, i, height - _backTrack.Data[i].Pitch, 1, 3);
				_line.Graphics.FillRectangle(brushBack, i, height - _backTrack.Data[i].Volume, 1, 3);
				_line.Graphics.FillRectangle(brushIndex, i, height - _currentTrack.Data[i].Pitch, 1, 3);
				_line.Graphics.FillRectangle(brushIndex, i, height - _currentTrack.Data[i].Volume, 1, 3);
			}
			// Lays the selection highlight over the redrawn columns.
			_cursor.Draw(paintregion);
		}
		private void drawLineCursor()
		{
			drawLine(_cursor.Lower, _cursor.Upper);
		}
		private void drawLineAll()
		{
			drawLine(0, NUMOFDATA);
		}

		private void mnuPower_Click(object sender, System.EventArgs e)
		{
			changePowerTrack(((MenuItem)sender).Index);
		}
		private void mnuBrake_Click(object sender, System.EventArgs e)
		{
			changeBrakeTrack(((MenuItem)sender).Index);
		}

		private void changePowerTrack(int index)
		{
			// The track shown so far becomes the background before the new one is picked.
			_backTrack = _currentTrack;
			_currentTrack = _table.Power[index];
			// Shown as 1-based, so index 0 reads "Power - 1".
			sbpTrack.Text = "Power - " + (index+1).ToString();
			drawLineAll();
		}
		private void changeBrakeTrack(int index)
		{
			_backTrack = _currentTrack;
			_currentTrack = _table.Brake[index];
			sbpTrack.Text = "Brake - " + (index+1).ToString();
			drawLineAll();
		}
		private void mnuFileNew_Click(object sender, System.EventArgs e)
		{
			if (newFile())
				initializeForm();
		}
		private void initializeForm()
		{
			_undo.Clear();
			_cursor.Clear();
			sbpArea.Text = _cursor.Text;
			// Setting this first makes changePowerTrack copy Power[0] into _backTrack instead of a
			// track from the previous table or null, which drawLine would dereference.
			_currentTrack = _table.Power[0];
			changePowerTrack(0);
		}

		private void pictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_drawing = false;
		}

		private void copyToClipboard()
		{
			int		length = _cursor.Upper - _cursor.Lower;
			// Flat triples of Index, Pitch, Volume; an empty selection gives an empty array.
			int[]	iclip = new int[3*length];
			for (int i=0; i<length; i++)
			{
				int		adr = 3*i;
				int		adr2 = _cursor.Lower + i;
				iclip[adr] = _currentTrack.Data[adr2].Index;
				iclip[adr+1] = _currentTrack.Data[adr2].Pitch;
				iclip[adr+2] = _currentTrack.Data[adr2].Volume;
			}
			// A DataObject built from an object stores it under its type's full name, which is the
			// "System.Int32[]" format read back on paste.
			Clipboard.SetDataObject(new DataObject(iclip));
		}
		private void mnuEditCopy_Click(object sender, System.EventArgs e)
		{
			copyToClipboard();
		}
		private void pasteFromClipboard()
		{
			// Data in any other format comes back null and paste does nothing, without a backup.
			int[]	iclip = (int[])Clipboard.GetData("System.Int32[]");
			if (iclip == null)
				return;
			_undo.Backup(_currentTrack);
			for (int i=0; i<iclip.Length/3; i++)
			{
				int		adr = 3*i;
				int		adr2 = _cursor.Lower + i;
				// Writing stops at the selection end or the clipboard end, so 50 copied samples
				// pasted into a 20-wide selection write 20.
				if (adr2 >= _cursor.Upper)
					break;
				_currentTrack.Data[adr2].Index = iclip[adr];
				_currentTrack.Data[adr2].Pitch = iclip[adr+1];
				_currentTrack.Data[adr2].Volume = iclip[adr+2];
			}
			drawLineCursor();
			_edited = true;
		}
		private void mnuEditPaste_Click(object sender, System.EventArgs e)
		{
			pasteFromClipboard();
		}

		private void mnuEdit_Popup(object sender, System.EventArgs e)
		{
			bool	bSelected = _cursor.IsSelected;
			mnuEditCopy.Enabled = bSelected;
			mnuEditPaste.Enabled = (bSelected && Clipboard.GetData("System.Int32[]") != null);
			// Undo is offered only when the buffer holds a track.
			mnuEditUndo.Enabled = _undo.Track != null;
		}

		private void mnuSound_Popup(object sender, System.EventArgs e)
		{
			bool	bSelected = _cursor.IsSelected;
			mnuIndex.Enabled = bSelected;
			mnuDrawLine.Enabled = bSelected;
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			bool	bSelected = _cursor.IsSelected;
			mnuConCopy.Enabled = bSelected;
			mnuConPaste.Enabled = (bSelected && Clipboard.GetData("System.Int32[]") != null);
			mnuConIndex.Enabled = bSelected;
			mnuConDrawLine.Enabled = bSelected;
		}

		private void mnuEditSelectAll_Click(object sender, System.EventArgs e)
		{
			_cursor.SelectionStart = 0;
			_cursor.SelectionEnd = NUMOFDATA;
			_cursor.Draw();
			sbpArea.Text = _cursor.Text;
		}

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new CMainForm());
		}

		private void mnuFileSave_Click(object sender, System.EventArgs e)
		{
			saveFile();
		}

		private void mnuFileSaveAs_Click(object sender, System.EventArgs e)
		{
			saveFileAs();
		}

		private void mnuFileExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		protected override bool loadFromFile(string filename)
		{
			// Error codes other than the ones handled fall through to false without a message.
			switch (_table.LoadFromFile(filename))
			{
				case CMotorTable.EError.None:
					return true;
				case CMotorTable.EError.CannotOpen:
					MessageBox.Show(this, filename + "\nCould not open the file.", APPTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;
				case CMotorTable.EError.InvalidFormat:
					MessageBox.Show(this, filename + "\nFile Format is not Valid.", APPTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;
			}
			return false;
		}

		protected override bool saveToFile(string filename)
		{
			switch (_table.SaveToFile(filename))
			{
				case CMotorTable.EError.None:
					return true;
				case CMotorTable.EError.CannotOpen:
					MessageBox.Show(this, filename + "\nCould not open the file.", APPTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;
			}
			return false;
		}

		protected override bool initialize()
		{
			_table.Initialize();
			return true;
		}

		private void mnuEditUndo_Click(object sender, System.EventArgs e)
		{
			_undo.Undo();
			// Redrawn only if the restored track is the one on screen.
			if (_undo.Track == _currentTrack)
			{
				drawLineAll();
			}
		}

		private void mnuHelpAbout_Click(object sender, System.EventArgs e)
		{
			CAboutForm	aboutform = new CAboutForm();

			aboutform.ShowDialog();
		}

		private void CMainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Each flag is true only when its modifier is held without the other, so Ctrl+Shift
			// does nothing here.
			bool	bShift = e.Shift && !e.Control;
			bool	bCtrl = !e.Shift && e.Control;
			switch (e.KeyCode)
			{
				case Keys.Insert:
					if (bShift)
					{
						pasteFromClipboard();
					}
					else if (bCtrl)
					{
						copyToClipboard();
					}
					break;
				case Keys.Right:
					// Shift moves only the selection end; Ctrl moves both ends, sliding the
					// selection one column.
					if (bShift || bCtrl)
					{
						if (_cursor.SelectionEnd < NUMOFDATA)
						{
							// The region is the column the end moves past, taken before the
							// increment.
							Rectangle	paintregion = new Rectangle(_cursor.SelectionEnd, 0, 1, this.pictureBox1.Height);
							_cursor.SelectionEnd = _cursor.SelectionEnd + 1;
							_cursor.Draw(paintregion);
						}
					}
					if (bCtrl)
					{
						if (_cursor.SelectionStart < NUMOFDATA)
						{
							Rectangle	paintregion = new Rectangle(_cursor.SelectionStart, 0, 1, this.pictureBox1.Height);
							_cursor.SelectionStart = _cursor.SelectionStart + 1;
							_cursor.Draw(paintregion);
						}
					}
					this.sbpArea.Text = _cursor.Text;
					break;
				case Keys.Left:
					if (bShift || bCtrl)
					{
						if (_cursor.SelectionEnd > 0)
						{
							// Decremented first so the region covers the column being left.
							_cursor.SelectionEnd = _cursor.SelectionEnd - 1;
							Rectangle	paintregion = new Rectangle(_cursor.SelectionEnd, 0, 1, this.pictureBox1.Height);
							_cursor.Draw(paintregion);
						}
					}
					if (bCtrl)
					{
						if (_cursor.SelectionStart > 0)
						{
							_cursor.SelectionStart = _cursor.SelectionStart - 1;
							Rectangle	paintregion = new Rectangle(_cursor.SelectionStart, 0, 1, this.pictureBox1.Height);
							_cursor.Draw(paintregion);
						}
					}
					this.sbpArea.Text = _cursor.Text;
					break;
				case Keys.Down:
				case Keys.Up:
				default:
					break;
			}
		}

		private void CMainForm_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void CMainForm_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only the first dropped file is opened.
			if (openDropFile(((string[])e.Data.GetData(DataFormats.FileDrop))[0]))
				initializeForm();
		}

		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Restores the picture box from the cursor, which holds the bitmap.
			_cursor.Paint(e.Graphics);
		}
	}
}
