/*
 * Drives the Draw Line and About dialogs through the main form's menus. Each dialog's answer is
 * registered before the click that opens it, and the table or form is checked afterwards.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace MotorEditor.Tests
{
	public class DialogJobTests
	{
		/// <summary>
		/// Answers the next line dialog by checking the named radio button, typing both values and
		/// pressing the named button; the returned function gives back the dialog it answered.
		/// </summary>
		static Func<Form> LineAnswer(string pen, string start, string end, string button)
		{
			return Ui.Answer("CLineDrawForm", delegate(Form d)
			{
				((RadioButton)d.Controls[pen]).Checked = true;
				d.Controls["txtStart"].Text = start;
				d.Controls["txtEnd"].Text = end;
				((Button)d.Controls[button]).PerformClick();
			});
		}

		[Fact]
		public void DrawLinePutsTheStepsOnTheClampedLine()
		{
			using (CMainForm f = Ui.Start())
			{
				Ui.Drop(f, Ui.WriteTable());
				// Steps 100 to 300 are 20 to 60 km/h, one step being 0.2 km/h; the end step 300 is
				// not selected, as its unchanged value shows.
				Ui.Drag(f, 100, 300);
				// 20 km/h to 60 km/h: pitch 2i - 100, past 400 from step 250.
				Func<Form> dialog = LineAnswer("rbPitch", "100", "500", "btnOK");
				Ui.Click(f, "Sound", "Draw Line...");
				Assert.Equal("20 km/h", dialog().Controls["lblStart"].Text);
				Assert.Equal("60 km/h", dialog().Controls["lblEnd"].Text);
				for (int i = 100; i < 300; i++)
					Assert.InRange(Ui.Current(f)[i].Pitch, Math.Min(2 * i - 101, 400), Math.Min(2 * i - 100, 400));
				Assert.Equal(Ui.Expected(0, 300), Ui.Current(f)[300]);

				// Volume i - 100, past 127 from step 227, drawn from the context menu.
				LineAnswer("rbVolume", "0", "200", "btnOK");
				Ui.Click((Menu)Ui.Get(f, "contextMenu1"), "Draw Line...");
				for (int i = 100; i < 300; i++)
					Assert.InRange(Ui.Current(f)[i].Volume, Math.Min(i - 101, 127), Math.Min(i - 100, 127));
			}
		}

		[Fact]
		public void CancelAndANonNumberChangeNothing()
		{
			using (CMainForm f = Ui.Start())
			{
				Ui.Drop(f, Ui.WriteTable());
				Ui.Click(f, "Edit", "Select All");
				LineAnswer("rbPitch", "1", "2", "btnCancel");
				Ui.Click(f, "Sound", "Draw Line...");

				// The warning box for the non-number is answered with OK; btnOK then leaves the
				// dialog open, which stayed records.
				Func<string> warned = Ui.MessageBoxAnswer(DialogResult.OK);
				bool stayed = false;
				Ui.Answer("CLineDrawForm", delegate(Form d)
				{
					d.Controls["txtStart"].Text = "abc";
					((Button)d.Controls["btnOK"]).PerformClick();
					stayed = d.Visible;
					((Button)d.Controls["btnCancel"]).PerformClick();
				});
				Ui.Click(f, "Sound", "Draw Line...");
				Assert.NotNull(warned());
				Assert.True(stayed);
				for (int i = 0; i < 800; i++)
					Assert.Equal(Ui.Expected(0, i), Ui.Current(f)[i]);
				Assert.False((bool)Ui.Get(f, "_edited"));
			}
		}

		[Fact]
		public void AboutShowsTheNameAndOkClosesIt()
		{
			using (CMainForm f = Ui.Start())
			{
				Func<Form> about = Ui.Answer("CAboutForm", d => ((Button)d.Controls["btnOK"]).PerformClick());
				Ui.Click(f, "Help", "About...");
				Assert.Contains("MotorEditor", about().Controls["lblName"].Text);
				Assert.False(about().Visible);
			}
		}
	}
}
