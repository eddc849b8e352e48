using DevAge.Windows.Forms;
using System.Windows.Forms;

namespace SourceGrid
{
    public class forCalculateRichTextBoxConTextSize : DevAgeRichTextBox
    {
        private int _contentHeight;
        private int _contentWidth;

        public forCalculateRichTextBoxConTextSize()
            : base(false)
        {
            this.ContentsResized += new ContentsResizedEventHandler(forCalculateRichTextBoxConTextSize_ContentsResized);
        }

        private void forCalculateRichTextBoxConTextSize_ContentsResized(object sender, ContentsResizedEventArgs e)
        {
            
            _contentHeight = e.NewRectangle.Height;
            _contentWidth = e.NewRectangle.Width;
        }

        public int ContentHeight
        {
            get { return _contentHeight; }
        }
        public int ContentWidth
        {
            get { return _contentWidth; }
        }
    }
}
