using System;
namespace ColorControls
{
	public delegate void ColorChangedEventHandler(object sender, ColorChangedEventArgs e);
	//---------------------------------------------------------
	public class ColorChangedEventArgs : System.EventArgs
	{
		/// <summary>
		/// The color is fixed here; Color has no setter, so handlers only read it.
		/// </summary>
		public ColorChangedEventArgs(Color color)
		{
			this.color = color;	
		}

		private ColorControls.Color color;
		public ColorControls.Color Color
		{
			get { return (color); }
		}
	}
}
