using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MotorEditor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MotorEditor.Tests
{
	// Drives the real CMainForm the way a user does: menus, keys, mouse, dialogs.
	internal static class Ui
	{
		const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static CMainForm Start()
		{
			CMainForm form = new CMainForm();
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static object Get(object o, string name)
		{
			for (Type t = o.GetType(); ; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, ANY);
				if (f != null)
					return f.GetValue(o);
			}
		}

		public static object Call(object o, string name, params object[] args)
		{
			for (Type t = o.GetType(); ; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(ANY).FirstOrDefault(x => x.DeclaringType == t && x.Name == name && x.GetParameters().Length == args.Length);
				if (m != null)
					return m.Invoke(o, args);
			}
		}

		public static CMotorTable Table(CMainForm f) { return (CMotorTable)Get(f, "_table"); }
		public static SMotorData[] Current(CMainForm f) { return ((CMotorTrack)Get(f, "_currentTrack")).Data; }
		public static string Status(CMainForm f, string panel) { return ((StatusBarPanel)Get(f, panel)).Text; }

		// Opens each menu on the path (its Popup handler runs) and clicks the last item.
		public static void Click(Menu menu, params string[] path)
		{
			foreach (string text in path)
			{
				if (!(menu is MainMenu))
					Call(menu, "OnPopup", EventArgs.Empty);
				menu = menu.MenuItems.Cast<MenuItem>().Single(m => m.Text.Replace("&", "") == text);
			}
			Assert.True(((MenuItem)menu).Enabled, string.Join(" > ", path) + " is disabled");
			((MenuItem)menu).PerformClick();
			Application.DoEvents();
		}

		public static void Click(CMainForm f, params string[] path) { Click(f.Menu, path); }

		public static void Mouse(CMainForm f, string what, int x, int y = 100)
		{
			Call(Get(f, "pictureBox1"), "OnMouse" + what, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
		}

		public static void Drag(CMainForm f, int from, int to)
		{
			Mouse(f, "Down", from);
			Mouse(f, "Move", to);
			Mouse(f, "Up", to);
		}

		public static void Key(CMainForm f, Keys keys)
		{
			Call(f, "OnKeyDown", new KeyEventArgs(keys));
		}

		public static void Drop(CMainForm f, string path)
		{
			DataObject data = new DataObject(DataFormats.FileDrop, new string[] { path });
			Call(f, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
		}

		// Acts on the next modal window of the named type once it is shown; returns what it saw.
		public static Func<Form> Answer(string typeName, Action<Form> act)
		{
			Form seen = null;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == typeName && x.Visible);
				if (f == null)
					return;
				timer.Stop();
				seen = f;
				act(f);
			};
			timer.Start();
			return delegate { timer.Stop(); return seen; };
		}

		// Answers the next message box with the given button and returns its text.
		public static Func<string> MessageBoxAnswer(DialogResult result)
		{
			Func<Form> seen = Answer("MessageBoxForm", f => f.DialogResult = result);
			return delegate { Form f = seen(); return f == null ? null : (string)Get(f, "msgbox_text"); };
		}

		// Types the path into the next file dialog and clicks its Open or Save button.
		public static Func<Form> FileAnswer(string path)
		{
			return Answer("DialogForm", delegate(Form f)
			{
				Control[] all = f.Controls.Cast<Control>().ToArray();
				all.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				all.OfType<Button>().Single(b => b.Text == "Open" || b.Text == "Save").PerformClick();
			});
		}

		// A table file whose four sections hold distinct values, with one extra line.
		public static string WriteTable(string header = "BVE2000000")
		{
			string path = Path.GetTempFileName();
			using (StreamWriter w = new StreamWriter(path))
			{
				w.WriteLine(header);
				w.WriteLine("; kept line");
				string[] tags = { "#MOTOR_P1", "#MOTOR_P2", "#MOTOR_B1", "#MOTOR_B2" };
				for (int k = 0; k < 4; k++)
				{
					w.WriteLine(tags[k]);
					for (int i = 0; i < 800; i++)
						w.WriteLine(Expected(k, i).Index - 1 + "," + Expected(k, i).Pitch + "," + Expected(k, i).Volume);
				}
				w.WriteLine("#");
			}
			return path;
		}

		// Values as held in memory: the index one above the file's.
		public static SMotorData Expected(int track, int i)
		{
			return new SMotorData(i < 50 ? 0 : (i / 100 + track) % 16 + 1, 10 * track + i / 2, track + i / 8);
		}
	}
}
