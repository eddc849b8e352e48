/*
 * Horizontal scroll bar that redeclares its range and step properties as virtual, each forwarding
 * to the base value so that subclasses can override them.
 */
using System.Runtime.Versioning;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;


namespace SourceGrid.Lorvitia
{
	public class EdtblHScrollBar : HScrollBar
	{
		/// <summary>
		/// These hide the base members, so code holding an HScrollBar reference skips any subclass
		/// override.
		/// </summary>
		public virtual new int Maximum
		{
			get { return base.Maximum; }
			set { base.Maximum = value; }
		}

		public virtual new int Minimum
		{
			get { return base.Minimum; }
			set { base.Minimum = value; }
		}

		public virtual new int SmallChange
		{
			get { return base.SmallChange; }
			set { base.SmallChange = value; }
		}

		public virtual new int LargeChange
		{
			get { return base.LargeChange; }
			set { base.LargeChange = value; }
		}

		public EdtblHScrollBar()
		{
		}
	}
}
