using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using winforms;
using Xunit;

// The exports hold one window, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives Form2 as the terminal does, through Exports, and its grid through the grid's own mouse
/// handling. Grid rows are 20 pixels high; row 0 is the header.
/// </summary>
public class Form2Tests
{
    private static Form2 Open(int orders)
    {
        Exports.ShowForm2("0.000");
        Append(orders);
        return Application.OpenForms.OfType<Form2>().Single();
    }

    private static void Append(int orders)
    {
        for (int i = 0; i < orders; i++)
            Exports.Form2AddRow(-1, "EURUSD", 1001 + i, "2026.12.01 09:15", 0, 0.1, 1.08412, 1.081, 1.09, 0, 1.5, "");
    }

    private static void Mouse(Form2 form, string handler, MouseButtons button, int y)
    {
        form.Invoke((MethodInvoker)delegate
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form.Table, new object[] { new MouseEventArgs(button, 1, 50, y, 0) });
        });
    }

    private static int RowAt(Form2 form, int y)
    {
        // Moved and read in one call on the window's thread, so that no pointer event from the
        // X server comes between the two.
        return (int)form.Invoke((Func<int>)delegate
        {
            Mouse(form, "OnMouseMove", MouseButtons.None, y);
            return form.Table.MouseCellPosition.Row;
        });
    }

    private static ContextMenuStrip RightClick(Form2 form, int y)
    {
        Mouse(form, "OnMouseDown", MouseButtons.Right, y);
        return form.Table.ContextMenuStrip;
    }

    private static void Choose(Form2 form, ToolStripItemCollection items, string text)
    {
        form.Invoke((MethodInvoker)(() => items.OfType<ToolStripItem>().Single(i => i.Text == text).PerformClick()));
    }

    private static string[] Row(Form2 form, int row)
    {
        return Enumerable.Range(0, 11).Select(column => Convert.ToString(form.Table[row, column].Value)).ToArray();
    }

    [Fact]
    public void MouseCellPositionCountsHeaderRowsAndScrolling()
    {
        Form2 form = Open(2);
        try
        {
            Assert.Equal(0, RowAt(form, 10));
            Assert.Equal(2, RowAt(form, 50));
            Assert.Equal(-1, RowAt(form, 70));

            Append(20);
            ScrollBar bar = form.Table.Controls.OfType<VScrollBar>().Single();
            Assert.True((bool)form.Invoke((Func<bool>)(() => bar.Visible)));
            form.Invoke((MethodInvoker)(() => bar.Value = 60));
            Assert.Equal(0, RowAt(form, 10));
            Assert.Equal(4, RowAt(form, 30));
        }
        finally
        {
            Exports.CloseForm2();
        }
    }

    [Fact]
    public void OrdersAreAppendedThenUpdatedWithFormats()
    {
        Form2 form = Open(1);
        Exports.Form2AddRow(-1, "GBPUSD", 1002, "2026.12.02 10:02", 1, 0.25, 1.27105, 1.275, 1.265, -0.35, -8.75, "hedge");
        Exports.Form2AddRow(1, "EURUSD", 1001, "2026.12.01 09:15", 0, 0.5, 1.23456, 1.2, 1.3, -0.5, 12.5, "moved");
        Exports.CloseForm2();

        Assert.Equal(new[] { "Symbol", "Ticket", "Time", "Type", "Volume", "Price", "Stoploss", "Takeprofit", "Swap", "Profit", "Comment" }, Row(form, 0));
        Assert.Equal(new[] { "EURUSD", "1001", "2026.12.01 09:15", " buy", "0.50", "1.235", "1.200", "1.300", "-0.50", "12.50", "moved" }, Row(form, 1));
        Assert.Equal(new[] { "GBPUSD", "1002", "2026.12.02 10:02", " sell", "0.25", "1.27105", "1.275", "1.265", "-0.35", "-8.75", "hedge" }, Row(form, 2));
        CExchangeData shared = (CExchangeData)typeof(Form2).GetField("InOutTodll", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        Assert.False(shared.Form2Runing);
    }

    [Fact]
    public void MenuPostsEachRequestOnceWithTheTicketOfTheRowClicked()
    {
        Form2 form = Open(2);
        int ticket = 0, trailing = 0;
        try
        {
            ContextMenuStrip menu = RightClick(form, 50);
            Choose(form, menu.Items, "Close Order");
            Assert.Equal(9, Exports.GetClickButton(ref ticket, ref trailing));
            Assert.Equal(1002, ticket);
            Assert.Equal(0, Exports.GetClickButton(ref ticket, ref trailing));

            RightClick(form, 30);
            Choose(form, ((ToolStripMenuItem)menu.Items[0]).DropDownItems, "trailing 2");
            Assert.Equal(10, Exports.GetClickButton(ref ticket, ref trailing));
            Assert.Equal(1001, ticket);
            Assert.Equal(2, trailing);

            RightClick(form, 10);
            Assert.False((bool)form.Invoke((Func<bool>)(() => menu.Enabled)));
            Assert.Equal(0, Exports.GetClickButton(ref ticket, ref trailing));
            Assert.Equal(-1, ticket);
        }
        finally
        {
            Exports.CloseForm2();
        }
    }
}
