namespace winforms
{
    /// <summary>
    /// Data shared by Form2 and the terminal that loads the DLL: the terminal reads back the
    /// requests that Form2's menu posts here.
    /// </summary>
    public class CExchangeData
    {
        /// <summary>
        /// True while Form2 is built and its window runs.
        /// </summary>
        public bool Form2Runing;

        /// <summary>
        /// Price format that AddRow uses for existing rows, such as "0.00000".
        /// </summary>
        public string DigitFormat;

        /// <summary>
        /// Request code: 9 close order, 10 trailing, 0 none.
        /// </summary>
        public int ClickButton;

        /// <summary>
        /// Ticket of the order under the context menu; -1 for none.
        /// </summary>
        public int ContexMenuTicket;

        /// <summary>
        /// Trailing number, 1 to 3, of a trailing request.
        /// </summary>
        public int ContexMenuTrailing;
    }
}
