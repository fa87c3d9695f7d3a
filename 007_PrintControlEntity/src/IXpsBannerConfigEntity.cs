using System;

namespace PrintControl.Entity
{
	/// <summary>
	/// Contract for banner settings; the length limits live in the implementing setters, not here.
	/// Banner layout for printed pages; text, picture, barcode and QR settings share one record.
	/// </summary>
	public partial interface IXpsBannerConfigEntity
	{
		Int32 ConfigID{ get; set; }
		String BannerName{ get; set; }
		String BannerType{ get; set; }
		String BannerPosition{ get; set; }
		String Showpage{ get; set; }
		String ShowpageDes{ get; set; }
		String Textcontent{ get; set; }
		String TextFont{ get; set; }
		/// <summary>
		/// Font size, style flags and transparency are stored as strings and must be parsed before
		/// use.
		/// </summary>
		String TextFontsize{ get; set; }
		String TextBold{ get; set; }
		String TextItalic{ get; set; }
		String TextUnderline{ get; set; }
		String TextFontcolor{ get; set; }
		String TextTransparency{ get; set; }
		String PicturePath{ get; set; }
		String ImageTransparency{ get; set; }
		String Barcodecontent{ get; set; }
		String Barcodetype{ get; set; }
		String IsTemplate{ get; set; }
		String Uda01{ get; set; }
		String Uda02{ get; set; }
		String Uda03{ get; set; }
		String Uda04{ get; set; }
		String Uda05{ get; set; }
		String Uda06{ get; set; }
		String Uda07{ get; set; }
		String Uda08{ get; set; }
		String Uda09{ get; set; }
		String Uda10{ get; set; }
        /// <summary>
        /// QRcodesize is the only numeric layout value here.
        /// </summary>
        String QRcodecontent { get; set; }
        Int32 QRcodesize { get; set; }
	}
	
	/// <summary>
	/// Indexer returns the concrete class, so other implementations of IXpsBannerConfigEntity
	/// cannot be stored.
	/// </summary>
	public interface IXpsBannerConfigEntityCollection: System.Collections.ICollection
	{	
		XpsBannerConfigEntity this[int index]{ get; set; }

		//Adds the pXpsBannerConfigEntity XpsBannerConfigEntity to the internally held IList.
		void Add(XpsBannerConfigEntity pXpsBannerConfigEntity);
		
		//Clears the internally held IList.
		void Clear();
	}
}
