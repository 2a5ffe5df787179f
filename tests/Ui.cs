using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Plays a user at the program's forms. MessageBox.Show and ShowDialog are modal, so a timer, which their
// loops go on firing, does the steps: each waits for an enabled form that it fits, as a user waits for a window.
// Every message box is read into Messages (Mono keeps its text in msgbox_text) and answered, with the next of
// Answer's buttons or else its first.
public class Ui : IDisposable
{
    public readonly List<string> Messages = new List<string>();
    private readonly Queue<string> answers = new Queue<string>();
    private readonly Queue<KeyValuePair<Type, Action<Form>>> steps = new Queue<KeyValuePair<Type, Action<Form>>>();
    private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
    private Form answered;
    private DateTime deadline = DateTime.MaxValue;

    public Ui()
    {
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        timer.Interval = 50;
        timer.Tick += delegate { Tick(); };
        timer.Start();
    }

    public Ui On<T>(Action<T> act) where T : Form
    {
        steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
        return this;
    }

    public Ui Answer(string button)
    {
        answers.Enqueue(button);
        return this;
    }

    // Does start, then waits until every step is done and 300 ms more; fails when a step found no form to act on
    // in 10 s, after closing every form, so that a modal loop that start waits in ends.
    public void Run(Action start)
    {
        deadline = DateTime.Now.AddSeconds(10);
        start();
        DateTime end = DateTime.MaxValue;
        while (DateTime.Now < end)
        {
            if (end == DateTime.MaxValue && (steps.Count == 0 || DateTime.Now > deadline))
                end = DateTime.Now.AddMilliseconds(300);
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.Empty(steps);
    }

    private void Tick()
    {
        if (steps.Count > 0 && DateTime.Now > deadline)
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Dispose();
        Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Enabled).ToArray();
        Form box = open.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
        if (box != null && box != answered)
        {
            answered = box;
            Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
            Button[] buttons = box.Controls.OfType<Button>().ToArray();
            string answer = answers.Count > 0 ? answers.Dequeue() : buttons[0].Text;
            Button pressed = buttons.First(b => b.Text.Replace("&", "") == answer.Replace("&", ""));
            box.BeginInvoke((MethodInvoker)pressed.PerformClick);
            return;
        }
        Form form = box != null || steps.Count == 0 ? null : open.LastOrDefault(f => steps.Peek().Key.IsInstanceOfType(f));
        if (form != null)
        {
            Action<Form> act = steps.Dequeue().Value;
            form.BeginInvoke((MethodInvoker)(() => act(form)));
        }
    }

    public static T Find<T>(Control form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    public void Dispose()
    {
        timer.Dispose();
    }
}
