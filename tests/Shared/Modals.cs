using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The windows the code shows modally share one message loop per thread: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Answers the modal windows that a test's call opens. A Windows Forms timer started on the test's
/// thread ticks inside the modal loop: each message box is read and closed, and any other open
/// form is handed to the test's own action.
/// </summary>
public sealed class Modals : IDisposable
{
	public readonly List<string> Messages = new List<string>();
	/// <summary>The button each message box is answered with; None closes it.</summary>
	public DialogResult Reply = DialogResult.None;
	private readonly Action<Form> onForm;
	private readonly HashSet<Form> handled = new HashSet<Form>();
	private readonly Timer timer = new Timer();

	public Modals(Action<Form> onForm = null)
	{
		this.onForm = onForm;
		timer.Interval = 50;
		timer.Tick += delegate { Answer(); };
		timer.Start();
	}

	/// <summary>Every message shown so far, as "title: text", one a line.</summary>
	public string Text
	{
		get { return string.Join("\n", Messages); }
	}

	private void Answer()
	{
		List<Form> open = new List<Form>();
		foreach (Form form in Application.OpenForms) open.Add(form);
		foreach (Form form in open)
		{
			if (!handled.Add(form)) continue;
			if (form.GetType().Name == "MessageBoxForm")
			{
				FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
				Messages.Add(form.Text + ": " + text.GetValue(form));
				if (Reply != DialogResult.None) form.DialogResult = Reply;
				else form.Close();
			}
			else if (onForm != null)
			{
				onForm(form);
			}
		}
	}

	/// <summary>Types path as the file name of Mono's open-file dialog and clicks its Open button.</summary>
	public static void ChooseFile(Form dialog, string path)
	{
		foreach (Control control in dialog.Controls)
		{
			ComboBox box = control as ComboBox;
			if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown) { box.Text = path; break; }
		}
		foreach (Control control in dialog.Controls)
		{
			if (control is Button && control.Text == "Open") ((Button)control).PerformClick();
		}
	}

	public void Dispose()
	{
		timer.Stop();
		timer.Dispose();
	}
}
