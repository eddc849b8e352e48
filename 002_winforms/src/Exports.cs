using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using RGiesecke.DllExport;

namespace winforms
{
    /// <summary>
    /// The functions that the terminal calls in the DLL. They hold the one Form2 window, which
    /// runs on a thread of its own, and the CExchangeData that it shares with the terminal.
    /// </summary>
    public static class Exports
    {
        private static readonly CExchangeData InOutTodll = new CExchangeData();
        private static Form2 form;
        private static Thread formThread;

        /// <summary>
        /// Opens Form2 on an STA thread of its own; returns once the window is shown, when its
        /// handle belongs to that thread (Mono raises Load before that).
        /// </summary>
        [DllExport("ShowForm2", CallingConvention.StdCall)]
        public static void ShowForm2([MarshalAs(UnmanagedType.LPWStr)] string digitFormat)
        {
            InOutTodll.DigitFormat = digitFormat;
            ManualResetEvent shown = new ManualResetEvent(false);
            formThread = new Thread(() =>
            {
                form = new Form2(InOutTodll);
                form.Shown += delegate { shown.Set(); };
                Application.Run(form);
                InOutTodll.Form2Runing = false;
            });
            formThread.SetApartmentState(ApartmentState.STA);
            formThread.IsBackground = true;
            formThread.Start();
            shown.WaitOne();
        }

        /// <summary>
        /// Appends an order (pos -1) or updates grid row pos, on the window's thread.
        /// </summary>
        [DllExport("Form2AddRow", CallingConvention.StdCall)]
        public static void Form2AddRow(int pos, [MarshalAs(UnmanagedType.LPWStr)] string symbol, int ticket,
            [MarshalAs(UnmanagedType.LPWStr)] string time, int type, double volume, double prices, double stoploss,
            double takeprofit, double swap, double profit, [MarshalAs(UnmanagedType.LPWStr)] string comment)
        {
            form.Invoke((MethodInvoker)delegate
            {
                form.AddRow(pos, symbol, ticket, time, type, volume, prices, stoploss, takeprofit, swap, profit, comment);
            });
        }

        /// <summary>
        /// Takes the menu's request: returns its code, 0 for none, with the ticket and trailing
        /// number, and clears it so that each request is taken once.
        /// </summary>
        [DllExport("GetClickButton", CallingConvention.StdCall)]
        public static int GetClickButton(ref int ticket, ref int trailing)
        {
            ticket = InOutTodll.ContexMenuTicket;
            trailing = InOutTodll.ContexMenuTrailing;
            return Interlocked.Exchange(ref InOutTodll.ClickButton, 0);
        }

        /// <summary>
        /// Closes Form2 on its thread and returns once its message loop has ended.
        /// </summary>
        [DllExport("CloseForm2", CallingConvention.StdCall)]
        public static void CloseForm2()
        {
            form.Invoke((MethodInvoker)form.Close);
            formThread.Join();
        }
    }
}
