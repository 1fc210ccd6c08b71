/*
 * Checks editing through the main form on the standard test table: switching tracks, selecting by
 * mouse and keys, status-bar text, copy and paste, undo, and setting step indexes along with their
 * plot colour. Every test first opens the table by a drop.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace MotorEditor.Tests
{
	public class EditJobTests
	{
		static CMainForm Opened()
		{
			CMainForm f = Ui.Start();
			Ui.Drop(f, Ui.WriteTable());
			return f;
		}

		// The plot's colour at a step's pitch.
		static Color PitchColour(CMainForm f, int step)
		{
			// Bitmap rows run top to bottom, so pitch p is drawn on row Height − 1 − p and pitch 0
			// sits on the bottom row.
			Bitmap plot = (Bitmap)Ui.Get(Ui.Get(f, "_line"), "Image");
			return plot.GetPixel(step, plot.Height - 1 - Ui.Current(f)[step].Pitch);
		}

		[Fact]
		public void ViewShowsTheTrackWithThePreviousOneBehind()
		{
			using (CMainForm f = Opened())
			{
				Ui.Click(f, "View", "Brake", "2");
				Assert.Equal("Brake - 2", Ui.Status(f, "sbpTrack"));
				// Brake 2 becomes current, while Power 1, the track shown before the switch, is
				// kept as the back track.
				Assert.Same(Ui.Table(f).Brake[1].Data, Ui.Current(f));
				Assert.Same(Ui.Table(f).Power[0], Ui.Get(f, "_backTrack"));
				// Power 1's step 400 holds index 4 (pen 5), drawn pale at its pitch of 200.
				Bitmap plot = (Bitmap)Ui.Get(Ui.Get(f, "_line"), "Image");
				Assert.Equal(Color.FromArgb(192, 240, 240).ToArgb(), plot.GetPixel(400, plot.Height - 1 - 200).ToArgb());
			}
		}

		[Fact]
		public void MouseKeysAndDoubleClickSelectAndReport()
		{
			using (CMainForm f = Opened())
			{
				Ui.Drag(f, 100, 200);
				Assert.Equal("20 - 40", Ui.Status(f, "sbpArea"));
				// One step is 0.2 km/h. Shift+Right moves the end one step, Ctrl+Left moves the
				// start one step, and Ctrl+Shift+Left leaves the selection as it was.
				Ui.Key(f, Keys.Shift | Keys.Right);
				Assert.Equal("20 - 40.2", Ui.Status(f, "sbpArea"));
				Ui.Key(f, Keys.Control | Keys.Left);
				Assert.Equal("19.8 - 40", Ui.Status(f, "sbpArea"));
				Ui.Key(f, Keys.Control | Keys.Shift | Keys.Left);
				Assert.Equal("19.8 - 40", Ui.Status(f, "sbpArea"));

				Ui.Mouse(f, "Move", 300, 100);
				Assert.Equal("60, 302", Ui.Status(f, "sbpCursor"));
				Assert.Equal("3, 150, 37", Ui.Status(f, "sbpData"));
				Ui.Mouse(f, "Move", 20);
				Assert.Equal("None, 10, 2", Ui.Status(f, "sbpData"));
				// Step 900 lies past the 800 steps, so the data panel is blank.
				Ui.Mouse(f, "Move", 900);
				Assert.Equal("", Ui.Status(f, "sbpData"));

				Ui.Call(Ui.Get(f, "pictureBox1"), "OnDoubleClick", System.EventArgs.Empty);
				// Double-click selects all 800 steps, 0 to 160 km/h.
				Assert.Equal("0 - 160", Ui.Status(f, "sbpArea"));
			}
		}

		[Fact]
		public void PasteStartsAtTheSelectionAndStopsAtItsEnd()
		{
			using (CMainForm f = Opened())
			{
				Ui.Drag(f, 100, 110);
				Ui.Key(f, Keys.Control | Keys.Insert);
				// Ten steps are copied but only five are selected, so paste writes steps 600 to
				// 604 and leaves 605 alone.
				Ui.Drag(f, 600, 605);
				Ui.Click(f, "Edit", "Paste");
				for (int i = 0; i < 5; i++)
					Assert.Equal(Ui.Expected(0, 100 + i), Ui.Current(f)[600 + i]);
				Assert.Equal(Ui.Expected(0, 605), Ui.Current(f)[605]);
			}
		}

		[Fact]
		public void WithNothingCopiedPasteIsOffAndDoesNothing()
		{
			using (CMainForm f = Opened())
			{
				Clipboard.Clear();
				Ui.Drag(f, 100, 110);
				Ui.Call(Ui.Get(f, "mnuEdit"), "OnPopup", System.EventArgs.Empty);
				Assert.False(((MenuItem)Ui.Get(f, "mnuEditPaste")).Enabled);
				Ui.Key(f, Keys.Shift | Keys.Insert);
				Assert.Equal(Ui.Expected(0, 100), Ui.Current(f)[100]);
				// No undo track is recorded, so the key press changed nothing.
				Assert.Null(((CUndoBuffer)Ui.Get(f, "_undo")).Track);
			}
		}

		[Fact]
		public void UndoRestoresAndASecondUndoRedoes()
		{
			using (CMainForm f = Opened())
			{
				Ui.Drag(f, 100, 200);
				// The Index menu item labelled n stores n + 1, here 8, and None stores 0; a second
				// undo puts back the change the first one undid.
				Ui.Click(f, "Sound", "Index", "7");
				Ui.Click(f, "Edit", "Undo");
				Assert.Equal(Ui.Expected(0, 150), Ui.Current(f)[150]);
				Ui.Click(f, "Edit", "Undo");
				Assert.Equal(8, Ui.Current(f)[150].Index);
			}
		}

		[Fact]
		public void IndexSetsTheSelectedStepsAndTheirColour()
		{
			using (CMainForm f = Opened())
			{
				Ui.Drag(f, 60, 70);
				Ui.Click(f, "Sound", "Index", "3");
				for (int i = 60; i < 70; i++)
					Assert.Equal(4, Ui.Current(f)[i].Index);
				Assert.Equal(Ui.Expected(0, 70), Ui.Current(f)[70]);
				Assert.Equal(Color.FromArgb(0, 192, 0).ToArgb(), PitchColour(f, 65).ToArgb());

				Ui.Click((Menu)Ui.Get(f, "contextMenu1"), "Index", "None");
				Assert.Equal(0, Ui.Current(f)[65].Index);
				Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), PitchColour(f, 65).ToArgb());
			}
		}
	}
}
