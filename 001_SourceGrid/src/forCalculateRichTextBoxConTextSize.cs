using DevAge.Windows.Forms;
using System.Windows.Forms;

namespace SourceGrid
{
    public class forCalculateRichTextBoxConTextSize : DevAgeRichTextBox
    {
        private int _contextHeight;
        private int _contextWidth;

        public forCalculateRichTextBoxConTextSize()
            : base(false)
        {
            this.ContentsResized += new ContentsResizedEventHandler(forCalculateRichTextBoxConTextSize_ContentsResized);
        }

        private void forCalculateRichTextBoxConTextSize_ContentsResized(object sender, ContentsResizedEventArgs e)
        {
            
            _contextHeight = e.NewRectangle.Height;
            _contextWidth = e.NewRectangle.Width;
        }

        public int ContextHeight
        {
            get { return _contextHeight; }
        }
        public int ContextWidth
        {
            get { return _contextWidth; }
        }
    }
}
