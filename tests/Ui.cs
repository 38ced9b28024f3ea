// Test helpers: each test runs on a UI thread of its own against the torvoza store, reset to a small set of master
// data; modal dialogs are answered as they open (message boxes are closed and their texts kept).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Core;
using Torvoza.Eip;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives forms on a dedicated STA thread: Run seeds the store, then runs the test while a WinForms
/// timer polls for newly opened modal forms. Dialogs are answered from a FIFO queue filled by
/// Answer or Pick, in the order they open. The queue and the seen set are static, so state is
/// shared across tests; Run clears the queue and Messages but not seen.
/// </summary>
static class Ui
{
    const string Fixture = @"TRUNCATE customer, goods, color, goods_color, goods_long, sizes, goods_size_cancel, user_customer,
            user_brand, rg_blacklist, rg_blacklist_size, operate_log CASCADE;
        INSERT INTO customer VALUES ('C1', '渠道一', '一号渠道'), ('C2', '渠道二', '二号渠道'), ('C3', '渠道三', '三号渠道');
        INSERT INTO goods VALUES ('G1', '货品一', 'HPY', 'B1', 'S1'), ('G2', '货品二', 'HPE', 'B1', 'S1'), ('G3', '货品三', 'HPS', 'B2', 'S1');
        INSERT INTO color VALUES ('01', '黑色'), ('02', '白色');
        INSERT INTO goods_color VALUES ('G1', '01'), ('G1', '02'), ('G2', '01');
        INSERT INTO goods_long VALUES ('G1', '30'), ('G2', '30');
        INSERT INTO sizes VALUES ('S1', 'S', 1), ('S1', 'M', 2), ('S1', 'L', 3);
        INSERT INTO goods_size_cancel VALUES ('G1', '01', '30', 'L');
        INSERT INTO user_customer VALUES ('U1', 'C1'), ('U1', 'C2');
        INSERT INTO user_brand VALUES ('U1', 'B1');";

    static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
    static readonly HashSet<Form> seen = new HashSet<Form>();

    /// <summary>The texts of the message boxes shown, in order.</summary>
    public static readonly List<string> Messages = new List<string>();

    /// <summary>
    /// The test's exception is caught on the UI thread and rethrown here, so it fails the calling
    /// test.
    /// </summary>
    public static void Run(Action test)
    {
        Store.Execute(Fixture);
        // Each test starts as user U1, whose fixture rows grant channels C1 and C2 and brand B1.
        GlobalObject.UserID = "U1";
        Messages.Clear();
        answers.Clear();
        Exception error = null;
        // The timer only ticks while a message loop runs on this thread. A ShowDialog call inside
        // the test pumps such a loop, so the timer answers dialogs while the test is blocked in
        // that call.
        Thread thread = new Thread(delegate ()
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate { AnswerDialogs(); };
            timer.Start();
            try { test(); }
            catch (Exception e) { error = e; }
            timer.Dispose();
            // Copied to a list first, since disposing a form removes it from Application.OpenForms
            // during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
        });
        // WinForms controls and dialogs need a single-threaded apartment.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();
        // ExceptionDispatchInfo keeps the original stack trace instead of resetting it at this
        // throw.
        if (error != null)
            ExceptionDispatchInfo.Capture(error).Throw();
    }

    /// <summary>Answers the next dialog (not a message box) that opens.</summary>
    public static void Answer(Action<Form> answer)
    {
        answers.Enqueue(answer);
    }

    static void AnswerDialogs()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            // seen.Add returns false for a form already handled, so each modal form is answered
            // once across ticks, even if it stays open.
            if (!form.Modal || !seen.Add(form))
                continue;
            // A form with a private msgbox_text field is treated as a message box: its text is
            // recorded and it is closed with OK. Any other modal form takes the oldest queued
            // answer.
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null)
                Messages.Add((string)text.GetValue(form));
            Action<Form> answer = text != null ? (f => f.DialogResult = DialogResult.OK) : answers.Dequeue();
            // BeginInvoke runs the answer after this tick returns, inside the dialog's own message
            // loop.
            form.BeginInvoke((MethodInvoker)delegate { answer(form); });
        }
    }

    public static T Open<T>() where T : Form, new()
    {
        T form = new T();
        // Show is modeless, and DoEvents then processes the load and show messages before the form
        // is returned.
        form.Show();
        Application.DoEvents();
        return form;
    }

    public static T Field<T>(object owner, string name)
    {
        // GetField returns null for an unknown name, so a wrong name ends in a
        // NullReferenceException rather than a default value.
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    public static T Control<T>(Control parent, string name) where T : Control
    {
        // The search covers all nested child controls. If no control has the name, indexing [0]
        // throws.
        return (T)parent.Controls.Find(name, true)[0];
    }

    public static GridView View(Form form)
    {
        return Field<GridView>(form, "gvBlackList");
    }

    public static DataTable Grid(Form form)
    {
        // The data source must be a DataTable, or the cast throws.
        return (DataTable)View(form).GridControl.DataSource;
    }

    /// <summary>The text of a field of the grid's table row (by data index).</summary>
    public static string Value(Form form, int row, string field)
    {
        // The row index is the DataTable's row order, which can differ from the grid's sorted or
        // filtered display order.
        return ConvertService.ConvertToString(Grid(form).Rows[row][field]);
    }

    /// <summary>Clicks the toolbar button whose caption starts with the text.</summary>
    public static void Click(Form form, string caption)
    {
        // Only ToolStrips placed directly on the form are searched. The first item whose text
        // starts with the caption wins, so "Save" also matches "Save all".
        foreach (ToolStrip bar in form.Controls.OfType<ToolStrip>())
            foreach (ToolStripItem item in bar.Items)
                if (item.Text != null && item.Text.StartsWith(caption))
                {
                    item.PerformClick();
                    Application.DoEvents();
                    return;
                }
        throw new ArgumentException(caption);
    }

    public static void Query(Form form)
    {
        Field<Button>(form, "btnFind").PerformClick();
        Application.DoEvents();
    }

    /// <summary>Focuses the cell and opens its editor.</summary>
    public static Control Edit(GridView view, int row, string field)
    {
        view.FocusedRowHandle = row;
        view.FocusedColumn = view.Columns[field];
        view.GridControl.BeginEdit(true);
        return view.GridControl.EditingControl;
    }

    /// <summary>Types the text into the cell, as a user does, and leaves the editor open.</summary>
    public static void Type(GridView view, int row, string field, string text)
    {
        // The editor stays open, so the value is only pending until something ends the edit.
        Edit(view, row, field).Text = text;
    }

    /// <summary>Answers the next picker: types the code into its filter box and presses OK.</summary>
    public static void Pick(string code)
    {
        // The answer is only queued here. It runs when the next non-message-box modal form opens,
        // so call Pick before the action that opens the picker.
        Answer(delegate (Form picker)
        {
            Control<TextBox>(picker, "txtFilter").Text = code;
            Control<Button>(picker, "btnOK").PerformClick();
        });
    }

    /// <summary>Right-clicks the grid.</summary>
    public static void RightClick(GridView view)
    {
        // Calls the protected OnMouseUp through reflection with a right-button event at (5, 5) in
        // the grid's coordinates.
        typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(view.GridControl, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
        Application.DoEvents();
    }

    /// <summary>Presses a key in the grid.</summary>
    public static void Key(GridView view, Keys key)
    {
        typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(view.GridControl, new object[] { new KeyEventArgs(key) });
        Application.DoEvents();
    }
}

static class Store
{
    public static void Execute(string sql)
    {
        DbHelper.Execute(sql);
    }

    public static int Count(string sql)
    {
        // Convert.ToInt32 turns a null scalar into 0.
        return Convert.ToInt32(DbHelper.Scalar(sql));
    }

    public static string Scalar(string sql)
    {
        return ConvertService.ConvertToString(DbHelper.Scalar(sql));
    }
}
