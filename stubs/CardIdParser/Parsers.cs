// Stand-in for the card-ID parser plug-in (PrintControl.CardIdParser.dll) that 008 OptionAdvance and
// 004 CardBLL load by reflection: every non-abstract type in the assembly is offered as an algorithm
// (keyed by its full name) and must have a parameterless constructor, a public ParseCardId(long)
// returning the converted ID as a string, and the properties Description, DescriptionCn and
// DescriptionTw. A parser throws on an ID it can't convert (the callers treat that as no result).
// Keep every other type abstract (and write no lambdas or iterators, whose hidden classes would be
// listed too).
using System;

namespace PrintControl.CardIdParser
{
    /// <summary>
    /// Base of the parsers: takes the reader's number as the card's 32-bit serial number.
    /// </summary>
    public abstract class CardIdParserBase
    {
        /// <summary>Convert the ID read from the card reader</summary>
        public abstract string ParseCardId(long originalId);

        /// <summary>What the conversion does (English)</summary>
        public abstract string Description { get; }

        /// <summary>What the conversion does (Simplified Chinese)</summary>
        public abstract string DescriptionCn { get; }

        /// <summary>What the conversion does (Traditional Chinese)</summary>
        public abstract string DescriptionTw { get; }

        /// <summary>The ID as a 32-bit serial number; anything else is refused</summary>
        protected static uint Serial(long originalId)
        {
            if (originalId < 0 || originalId > uint.MaxValue)
            {
                throw new ArgumentOutOfRangeException("originalId", "A card serial number has 32 bits.");
            }
            return (uint)originalId;
        }
    }

    /// <summary>
    /// Decimal serial number to 8 hexadecimal digits, e.g. 305419896 -> 12345678.
    /// </summary>
    public class DecimalToHex : CardIdParserBase
    {
        public override string ParseCardId(long originalId)
        {
            return Serial(originalId).ToString("X8");
        }

        public override string Description
        {
            get { return "Decimal card number to 8 hexadecimal digits (305419896 -> 12345678)."; }
        }

        public override string DescriptionCn
        {
            get { return "十进制卡号转换为8位十六进制 (305419896 -> 12345678)。"; }
        }

        public override string DescriptionTw
        {
            get { return "十進位卡號轉換為8位十六進位 (305419896 -> 12345678)。"; }
        }
    }

    /// <summary>
    /// Serial number with its four bytes in reverse order, in decimal, e.g. 305419896 (0x12345678) -> 2018915346 (0x78563412).
    /// </summary>
    public class ReverseByteOrder : CardIdParserBase
    {
        public override string ParseCardId(long originalId)
        {
            uint v = Serial(originalId);
            uint r = (v >> 24) | ((v >> 8) & 0xff00) | ((v << 8) & 0xff0000) | (v << 24);
            return r.ToString();
        }

        public override string Description
        {
            get { return "Card number with its 4 bytes reversed, in decimal (305419896 -> 2018915346)."; }
        }

        public override string DescriptionCn
        {
            get { return "卡号4个字节顺序反转后的十进制数 (305419896 -> 2018915346)。"; }
        }

        public override string DescriptionTw
        {
            get { return "卡號4個位元組順序反轉後的十進位數 (305419896 -> 2018915346)。"; }
        }
    }

    /// <summary>
    /// Wiegand 26 reading of the low 24 bits: facility code (8 bits) and card number (16 bits),
    /// e.g. 305419896 (0x..345678) -> 052,22136.
    /// </summary>
    public class Wiegand26 : CardIdParserBase
    {
        public override string ParseCardId(long originalId)
        {
            uint v = Serial(originalId);
            return string.Format("{0:D3},{1:D5}", (v >> 16) & 0xff, v & 0xffff);
        }

        public override string Description
        {
            get { return "Wiegand 26: facility code and card number from the low 24 bits (305419896 -> 052,22136)."; }
        }

        public override string DescriptionCn
        {
            get { return "韦根26: 由低24位得出场地码和卡号 (305419896 -> 052,22136)。"; }
        }

        public override string DescriptionTw
        {
            get { return "韋根26: 由低24位元得出場地碼和卡號 (305419896 -> 052,22136)。"; }
        }
    }
}
