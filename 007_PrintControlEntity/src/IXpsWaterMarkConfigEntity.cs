/*
 * Describes one watermark configuration, either text or picture based, with its placement, text
 * styling, picture path and a template marker, plus ten spare string slots.
 */
using System;

namespace PrintControl.Entity
{
	public interface IXpsWaterMarkConfigEntity
	{
		int ConfigID { get; set; }
		String WaterMarkName { get; set; }
		String WaterMarkType { get; set; }
		/// <summary>
		/// Transparency, direction, font size, style flags and colour are all strings, so any
		/// numeric or boolean reading of them happens outside this interface.
		/// </summary>
		String Transparency { get; set; }
		String Direction { get; set; }
		String Showpage { get; set; }
		String ShowpageDes { get; set; }
		String Textcontent { get; set; }
		String TextFont { get; set; }
		String TextFontsize { get; set; }
		String TextBold { get; set; }
		String TextItalic { get; set; }
		String TextUnderline { get; set; }
		String TextFontcolor { get; set; }
		String PicturePath { get; set; }
		String IsTemplate { get; set; }
		String Uda01 { get; set; }
		String Uda02 { get; set; }
		String Uda03 { get; set; }
		String Uda04 { get; set; }
		String Uda05 { get; set; }
		String Uda06 { get; set; }
		String Uda07 { get; set; }
		String Uda08 { get; set; }
		String Uda09 { get; set; }
		String Uda10 { get; set; }
	}
}
