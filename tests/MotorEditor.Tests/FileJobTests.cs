/*
 * Checks file handling through the main form: the empty start state, opening all four sections,
 * Save As and Save, New, the save prompt on exit, a cancelled save dialog, and bad files. File
 * dialog and message box answers are registered before the click that opens them.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MotorEditor.Tests
{
	public class FileJobTests
	{
		/// <summary>
		/// Value of every step in a new or emptied table.
		/// </summary>
		static readonly SMotorData EMPTY = new SMotorData(0, 0, 0);

		static CMotorTrack[] Tracks(CMainForm f)
		{
			CMotorTable t = Ui.Table(f);
			// Tracks are listed in the order of the test table's sections, so index k here lines
			// up with the k passed to Ui.Expected.
			return new CMotorTrack[] { t.Power[0], t.Power[1], t.Brake[0], t.Brake[1] };
		}

		[Fact]
		public void StartShowsAnEmptyPowerOnePlot()
		{
			using (CMainForm f = Ui.Start())
			{
				Assert.Equal(new[] { "File", "Edit", "View", "Sound", "Help" }, f.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text.Replace("&", "")));
				Assert.Equal(800, ((PictureBox)Ui.Get(f, "pictureBox1")).Width);
				Assert.Equal("Power - 1", Ui.Status(f, "sbpTrack"));
				Assert.All(Ui.Current(f), d => Assert.Equal(EMPTY, d));
			}
		}

		[Fact]
		public void OpenReadsAllFourSections()
		{
			using (CMainForm f = Ui.Start())
			{
				Ui.FileAnswer(Ui.WriteTable());
				Ui.Click(f, "File", "Open...");
				CMotorTrack[] tracks = Tracks(f);
				for (int k = 0; k < 4; k++)
					for (int i = 0; i < 800; i++)
						Assert.Equal(Ui.Expected(k, i), tracks[k].Data[i]);
				Assert.Same(tracks[0].Data, Ui.Current(f));
			}
		}

		[Fact]
		public void SaveAsWritesTheSameTableAndSaveReusesItsName()
		{
			string source = Ui.WriteTable();
			string target = Path.GetTempFileName() + ".txt";
			using (CMainForm f = Ui.Start())
			{
				Ui.Drop(f, source);
				Ui.FileAnswer(target);
				Ui.Click(f, "File", "Save As...");
				string[] written = File.ReadAllLines(target);
				// The first line written is this header whatever the source had; the rest match
				// the source line for line.
				Assert.Equal("BVE2060000", written[0]);
				Assert.Equal(File.ReadAllLines(source).Skip(1), written.Skip(1));

				// Deleting the target shows that Save writes again to the Save As name without a
				// dialog.
				File.Delete(target);
				Ui.Click(f, "File", "Save");
				Assert.Equal(written, File.ReadAllLines(target));
			}
		}

		[Fact]
		public void NewEmptiesTheTableAfterAskingAboutEdits()
		{
			using (CMainForm f = Ui.Start())
			{
				Ui.Drop(f, Ui.WriteTable());
				Ui.Click(f, "View", "Brake", "2");
				Ui.Click(f, "Edit", "Select All");
				Ui.Click(f, "Sound", "Index", "5");
				// No discards the Brake 2 edits, after which every track is empty and the view is
				// back on Power 1.
				System.Func<string> asked = Ui.MessageBoxAnswer(DialogResult.No);
				Ui.Click(f, "File", "New");
				Assert.NotNull(asked());
				Assert.All(Tracks(f), t => Assert.All(t.Data, d => Assert.Equal(EMPTY, d)));
				Assert.Equal("Power - 1", Ui.Status(f, "sbpTrack"));
				Assert.False((bool)Ui.Get(f, "_edited"));
			}
		}

		[Fact]
		public void ClosingWithEditsAsksCancelKeepsYesSaves()
		{
			string path = Ui.WriteTable();
			CMainForm f = Ui.Start();
			Ui.Drop(f, path);
			Ui.Drag(f, 0, 10);
			Ui.Click(f, "Sound", "Index", "3");

			// Cancel keeps the form open; Yes then saves over the dropped file before the form
			// closes.
			System.Func<string> asked = Ui.MessageBoxAnswer(DialogResult.Cancel);
			Ui.Click(f, "File", "Exit");
			Assert.Equal("Do you want to save the changes?", asked());
			Assert.False(f.IsDisposed);

			Ui.MessageBoxAnswer(DialogResult.Yes);
			Ui.Click(f, "File", "Exit");
			Assert.True(f.IsDisposed);
			Assert.Equal("BVE2060000", File.ReadLines(path).First());
			Assert.Equal("3,0,0", File.ReadLines(path).ElementAt(3));
		}

		[Fact]
		public void CancelledSaveDialogChangesNothing()
		{
			using (CMainForm f = Ui.Start())
			{
				Ui.Click(f, "Edit", "Select All");
				Ui.Click(f, "Sound", "Index", "1");
				// The table was never saved, so Save opens the Save As dialog, and cancelling that
				// dialog keeps the edited flag set.
				System.Func<Form> dialog = Ui.Answer("DialogForm", d => d.DialogResult = DialogResult.Cancel);
				Ui.Click(f, "File", "Save");
				Assert.NotNull(dialog());
				Assert.True((bool)Ui.Get(f, "_edited"));
			}
		}

		// keep: how many of the file's lines are left, 0 for all; 2000 cuts it inside Brake 1.
		[Theory]
		[InlineData("XYZ2000000", 0, "File Format is not Valid.")]
		[InlineData("BVE1000000", 0, "File Format is not Valid.")]
		[InlineData("BVE2000000", 2000, "File Format is not Valid.")]
		[InlineData(null, 0, "Could not open the file.")]
		public void ABadFileIsReportedAndTheTableKept(string header, int keep, string message)
		{
			// With no header, the path points into a directory that does not exist, so the file
			// cannot be opened.
			string path = header == null ? Path.Combine(Path.GetTempPath(), "no-such-dir", "x.txt") : Ui.WriteTable(header);
			if (keep > 0)
				File.WriteAllLines(path, File.ReadLines(path).Take(keep).ToArray());
			using (CMainForm f = Ui.Start())
			{
				string good = Ui.WriteTable();
				Ui.Drop(f, good);
				System.Func<string> shown = Ui.MessageBoxAnswer(DialogResult.OK);
				Ui.Drop(f, path);
				// The message gives the file name on one line and the reason on the next, and the
				// table from the earlier good drop stays loaded.
				Assert.Equal(path + "\n" + message, shown());
				Assert.Equal(Ui.Expected(2, 400), Ui.Table(f).Brake[0].Data[400]);
			}
		}
	}
}
