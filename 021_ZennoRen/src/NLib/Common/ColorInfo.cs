/*
 * Pairs a Color with display text, deriving a string key from the color through ConvLib and using
 * that key as the text when no text is given.
 */
using System.Drawing;

namespace ZennoRen.NLib.Common
{
	/// <summary>
	/// Represents information about a color.
	/// </summary>
	internal class ColorInfo : ICollectionBaseTKey<string>
	{
		#region Data Members 

		private string m_Key;
		private string m_Text = "";
		private Color m_Color = Color.Empty;

		#endregion

		#region Constructors

		public ColorInfo(Color color) : this("", color) {}
		public ColorInfo(string text, int Red, int Green, int Blue): this(text,Color.FromArgb(Red, Green, Blue)) {}
		public ColorInfo(string text, Color color)
		{
			this.m_Key = ConvLib.ColorToString(color);
			// An empty text takes the color's key string instead; a null text throws on the Length
			// check.
			this.m_Text = text.Length > 0 ? text : this.m_Key;
			this.m_Color = color;
		}
	
		#endregion
		#region Properties

		public string Key { get { return this.m_Text; } set { } }
		public string Text { get { return this.m_Text.Length > 0 ? this.m_Text : ConvLib.ColorToString(m_Color); } }
		public Color Color { get { return this.m_Color; } }

		#endregion
	}


}
