// Stands in for the trading terminal that loads winforms.dll: it opens the orders window, feeds
// it the orders read from standard input and prints the requests that the window's menu posts.
using System;
using System.Globalization;
using System.Threading;
using winforms;

namespace OrdersHost
{
    public static class Program
    {
        /// <summary>
        /// Reads lines "pos;symbol;ticket;time;type;volume;price;stoploss;takeprofit;swap;profit;comment"
        /// (pos -1 appends, 1 and up updates that row) until the end of input.
        /// </summary>
        public static void Main(string[] args)
        {
            Exports.ShowForm2(args.Length > 0 ? args[0] : "0.00000");
            Timer poll = new Timer(delegate { PrintRequest(); }, null, 200, 200);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] f = line.Split(';');
                if (f.Length < 12)
                    continue;
                CultureInfo c = CultureInfo.InvariantCulture;
                Exports.Form2AddRow(int.Parse(f[0], c), f[1], int.Parse(f[2], c), f[3], int.Parse(f[4], c),
                    double.Parse(f[5], c), double.Parse(f[6], c), double.Parse(f[7], c), double.Parse(f[8], c),
                    double.Parse(f[9], c), double.Parse(f[10], c), f[11]);
            }
            poll.Dispose();
            PrintRequest();
            Exports.CloseForm2();
        }

        private static void PrintRequest()
        {
            int ticket = 0, trailing = 0;
            int request = Exports.GetClickButton(ref ticket, ref trailing);
            if (request != 0)
                Console.WriteLine("request {0} ticket {1} trailing {2}", request, ticket, trailing);
        }
    }
}
