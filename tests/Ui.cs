using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the forms as a user would: handlers are clicked through reflection, and each modal
/// window that opens (file dialog, message box, dialog form) is answered from a timer in turn.
/// </summary>
static class Ui
{
	const BindingFlags Svi = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
	static readonly Queue<Action<Form>> odgovori = new Queue<Action<Form>>();
	static readonly HashSet<Form> vidjene = new HashSet<Form>();
	static Timer timer;
	static System.Threading.Thread nit;
	/// <summary>Texts of the message boxes answered so far.</summary>
	public static readonly List<string> Poruke = new List<string>();

	public static object Get(object o, string ime)
	{
		for (Type t = o.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(ime, Svi);
			if (f != null) return f.GetValue(o);
			PropertyInfo p = t.GetProperty(ime, Svi);
			if (p != null) return p.GetValue(o);
		}
		throw new MissingMemberException(ime);
	}

	public static T Get<T>(object o, string ime) { return (T)Get(o, ime); }

	public static object Call(object o, string ime, params object[] args)
	{
		foreach (MethodInfo m in o.GetType().GetMethods(Svi))
			if (m.Name == ime && Odgovara(m.GetParameters(), args))
				try { return m.Invoke(o, args); }
				catch (TargetInvocationException e) { throw e.InnerException; }
		throw new MissingMethodException(ime);
	}

	static bool Odgovara(ParameterInfo[] p, object[] args)
	{
		if (p.Length != args.Length) return false;
		for (int i = 0; i < p.Length; i++)
			if (args[i] != null && !p[i].ParameterType.IsInstanceOfType(args[i])) return false;
		return true;
	}

	/// <summary>Clicks a handler such as btnSave_Click.</summary>
	public static void Click(object form, string handler) { Call(form, handler, form, EventArgs.Empty); }

	/// <summary>Queues answers for the modal windows that the next steps open, in order.</summary>
	public static void Answer(params Action<Form>[] a)
	{
		foreach (Action<Form> x in a) odgovori.Enqueue(x);
		// Each test may run on another thread; the timer must tick in that thread's loop.
		if (timer == null || nit != System.Threading.Thread.CurrentThread)
		{
			nit = System.Threading.Thread.CurrentThread;
			NoviTimer();
		}
	}

	static void NoviTimer()
	{
		timer = new Timer();
		timer.Interval = 50;
		timer.Tick += Tick;
		timer.Start();
	}

	static void Tick(object sender, EventArgs e)
	{
		foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
			if (f.Modal && f.Visible && !vidjene.Contains(f))
			{
				vidjene.Add(f);
				// Mono does not tick a timer again while its Tick runs, so a fresh timer answers
				// the windows that this answer opens.
				((Timer)sender).Stop();
				NoviTimer();
				// A window that no step expects is noted and closed, so a test fails on its
				// assertions instead of hanging.
				if (odgovori.Count > 0)
				{
					try { odgovori.Dequeue()(f); }
					catch (Exception x) { Poruke.Add(x.Message); f.Close(); }
				}
				else if (f.GetType().Name == "MessageBoxForm")
				{
					Poruke.Add(Get<string>(f, "msgbox_text"));
					Get<Button[]>(f, "buttons")[0].PerformClick();
				}
				else
				{
					Poruke.Add(f.Text);
					f.Close();
				}
				return;
			}
	}

	/// <summary>Types the path into a file dialog and clicks Open (or Save).</summary>
	public static Action<Form> File(string path)
	{
		return f =>
		{
			object dlg = Get(f, "owner");
			Get<ComboBox>(dlg, "fileNameComboBox").Text = path;
			Get<Button>(dlg, "openSaveButton").PerformClick();
		};
	}

	/// <summary>Clicks the named button of a message box and keeps its text.</summary>
	public static Action<Form> Box(string button)
	{
		return f =>
		{
			Poruke.Add(Get<string>(f, "msgbox_text"));
			foreach (Button b in Get<Button[]>(f, "buttons"))
				if (b != null && b.Text.Replace("&", "") == button) { b.PerformClick(); return; }
			throw new InvalidOperationException("no button " + button);
		};
	}
}
