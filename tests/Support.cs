using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

[assembly: SetUICulture("de-DE")]
[assembly: SetCulture("de-DE")]

namespace DVD_Cover.Tests
{
	/// <summary>
	/// Starts the main window as Main does and works its controls and modal dialogs.
	/// </summary>
	public static class Support
	{
		static Exception failure;

		/// <summary>
		/// Creates FormMain on fresh static state; fresh also drops the user's template file so
		/// that the bundled one is copied again.
		/// </summary>
		public static FormMain Start(bool fresh)
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "biu software");
			if (fresh && Directory.Exists(folder))
				Directory.Delete(folder, true);
			Global.alCover.Clear();
			Global.iCover = 0;
			Global.currentCover = null;
			Global.coverName = string.Empty;
			FormMain form = new FormMain();
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		public static void Click(Control parent, string name)
		{
			Find<Button>(parent, name).PerformClick();
		}

		/// <summary>
		/// Calls a protected On... event method, as the window system does for a user's action.
		/// </summary>
		public static void Raise(Control control, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Waits up to thirty seconds for a modal form whose type name ends in typeName and lets act
		/// work it from inside its message loop. A failure in act closes the form and is thrown
		/// by Check.
		/// </summary>
		public static void Expect(string typeName, Action<Form> act)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			int ticks = 0;
			timer.Tick += delegate
			{
				if (++ticks > 300)
					timer.Stop();
				foreach (Form form in new ArrayList(Application.OpenForms))
				{
					if (!form.Visible || !form.GetType().Name.EndsWith(typeName))
						continue;
					timer.Stop();
					try { act(form); }
					catch (Exception e) { failure = e; form.Close(); }
					return;
				}
			};
			timer.Start();
		}

		public static void Modal(Action trigger, string typeName, Action<Form> act)
		{
			Expect(typeName, act);
			trigger();
			if (failure != null)
			{
				Exception e = failure;
				failure = null;
				throw new Exception("in the dialog: " + e.Message, e);
			}
		}

		/// <summary>
		/// Presses the button with this text on a message box or file dialog.
		/// </summary>
		public static void Press(Form form, string text)
		{
			foreach (Control c in form.Controls)
				if (c is Button && c.Text == text)
				{
					((Button)c).PerformClick();
					return;
				}
			throw new Exception("no button " + text);
		}

		/// <summary>
		/// Types a file name into Mono's file dialog and confirms it.
		/// </summary>
		public static void ChooseFile(Form dialog, string file, string button)
		{
			foreach (Control c in dialog.Controls)
				if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
				{
					c.Text = file;
					break;
				}
			Press(dialog, button);
		}
	}
}
