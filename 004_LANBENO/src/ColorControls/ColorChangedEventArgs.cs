using System;
using System.Drawing;

namespace ColorControls
{
	public delegate void ColorChangedEventHandler(object sender, ColorChangedEventArgs e);
	/// <summary>
	/// Event arguments class triggered on color change
	/// </summary>
	public class ColorChangedEventArgs : EventArgs 
	{
		/// <summary>
		/// The colour is set once in the constructor and is read-only afterwards.
		/// </summary>
		Color color;

		/// <summary>
		/// Creates a new instance of the ColorChangedEventArgs class
		/// </summary>
		/// <param name="color">Color to be passed</param>
		public ColorChangedEventArgs(Color color) 
		{
			this.color = color;
		}
		
		/// <summary>
		/// Gets the color
		/// </summary>
		public Color Color 
		{
			get{ return color; }
		}
	}
}
