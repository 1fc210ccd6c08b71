/*
 * Base form for a document editor that keeps the current file name and an edited flag, and sends
 * New, Open, drag-drop open, Save, Save As and closing through one save prompt. Derived forms
 * supply initialize, loadFromFile and saveToFile, and set _edited when their data changes. Each of
 * these returns false on failure or cancel, and the file name and flag change only after a
 * success.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MotorEditor
{
	// ファイルの新規作成・読み込み・保存を受け持つエディタフォームの基底クラス
	public abstract class CEditorForm : System.Windows.Forms.Form
	{
		protected const string APPTITLE = "MotorEditor";
		private const string FILTER = "Text files (*.txt)|*.txt|All files (*.*)|*.*";

		protected bool	_edited = false;
		private string	_filename = "";

		// コンストラクタ
		public CEditorForm()
		{
			// The derived form's field initializers have run by now, so its data is set up
			// before the derived constructor shows it.
			initialize();
		}

		protected abstract bool loadFromFile(string filename);
		protected abstract bool saveToFile(string filename);
		protected abstract bool initialize();

		// 変更を保存するか確認する。続けてよければtrue
		private bool confirmSave()
		{
			if (!_edited)
				return true;
			// Yes saves first, and a cancelled or failed save returns false, so the pending New,
			// Open or close is abandoned; Cancel or closing the box also returns false.
			switch (MessageBox.Show(this, "Do you want to save the changes?", APPTITLE, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
			{
				case DialogResult.Yes:
					return saveFile();
				case DialogResult.No:
					return true;
				default:
					return false;
			}
		}

		protected bool newFile()
		{
			if (!confirmSave() || !initialize())
				return false;
			_filename = "";
			_edited = false;
			return true;
		}

		protected bool openFile()
		{
			OpenFileDialog	dlg = new OpenFileDialog();
			dlg.Filter = FILTER;
			return dlg.ShowDialog(this) == DialogResult.OK && openDropFile(dlg.FileName);
		}

		protected bool openDropFile(string filename)
		{
			if (!confirmSave() || !loadFromFile(filename))
				return false;
			_filename = filename;
			_edited = false;
			return true;
		}

		protected bool saveFile()
		{
			// An empty name means the document was never saved, so Save falls through to the Save
			// As dialog.
			if (_filename == "")
				return saveFileAs();
			return save(_filename);
		}

		protected bool saveFileAs()
		{
			SaveFileDialog	dlg = new SaveFileDialog();
			dlg.Filter = FILTER;
			dlg.FileName = _filename;
			return dlg.ShowDialog(this) == DialogResult.OK && save(dlg.FileName);
		}

		private bool save(string filename)
		{
			if (!saveToFile(filename))
				return false;
			_filename = filename;
			_edited = false;
			return true;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (!confirmSave())
				e.Cancel = true;
			base.OnClosing(e);
		}
	}
}
