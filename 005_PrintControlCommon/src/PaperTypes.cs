/*
 * Keeps a fixed catalogue of paper sizes keyed by a code string, and looks one up by that code.
 * The constructor fills PaperTypeList once; each entry holds a display name, a code equal to that
 * name, width, height and a duplex flag. The string indexer searches that list by Code. For an
 * unknown code it hands back a new entry named after the code, with no size and no duplex support.
 * Replacing PaperTypeList through its setter changes what later lookups find.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace PrintControl.Common
{
    public class PaperTypes
    {
        #region Constructors (1) 

        /// <summary>
        /// Builds the catalogue in a fixed order that ends with an entry whose Name and Code are
        /// both empty strings, so looking up "" finds that entry instead of falling back. Rotated
        /// entries swap the two sides of their base size: A4 is 210 by 297 and A4_ROTATED is 297 by
        /// 210. Several codes share one size, such as A4 and A4SMALL, or LETTER, LETTERSMALL and
        /// NOTE at 215.9 by 279.4, so a size alone does not identify a code.
        /// </summary>
        public PaperTypes()
        {
            // Entries with no Width and Height set keep 0 for both, as do the JENV_* and LAST
            // rows, so a zero size means the dimensions are not recorded. CSHEET and DSHEET hold
            // 17x22 and 22x34 inches, stored in millimetres like the other entries.
            // SupportDuplex defaults to false unless an entry sets it.
            var paperTypes = new List<PaperType>
            {
                new PaperType{ Name = "8.5X13.5\"", Code = "8.5X13.5\"", SupportDuplex = true}, 
                new PaperType{ Name = "10X14", Code = "10X14", Width=254, Height = 355.6 }, 
                new PaperType{ Name = "11X17", Code = "11X17", Width=279.4, Height = 431.8}, 
                new PaperType{ Name = "12X11", Code = "12X11", Width=304.8, Height = 279.4}, 
                new PaperType{ Name = "A0", Code = "A0", Width=841, Height = 1189}, 
                new PaperType{ Name = "A1", Code = "A1", Width=594, Height = 841}, 
                new PaperType{ Name = "A2", Code = "A2", Width=420, Height = 594}, 
                new PaperType { Name = "A3", Code = "A3",Width=297, Height = 420, SupportDuplex = true }, 
                new PaperType{ Name = "A3_ROTATED", Code = "A3_ROTATED",Width=420, Height = 297, SupportDuplex = true }, 
                new PaperType { Name = "A4", Code = "A4", Width=210, Height = 297, SupportDuplex = true }, 
                new PaperType{ Name = "A4_ROTATED", Code = "A4_ROTATED",Width=297, Height = 210, SupportDuplex = true }, 
                new PaperType{ Name = "A4SMALL", Code = "A4SMALL",Width=210, Height = 297 }, 
                new PaperType { Name = "A5", Code = "A5",Width=148, Height = 210 }, 
                new PaperType{ Name = "A5_ROTATED", Code = "A5_ROTATED",Width=210, Height = 148 }, 
                new PaperType { Name = "A6", Code = "A6", Width=105, Height = 148 }, 
                new PaperType{ Name = "A6_ROTATED", Code = "A6_ROTATED",Width=148, Height = 105 }, 
                new PaperType { Name = "A7", Code = "A7",Width=74, Height = 105 }, 
                new PaperType { Name = "B1", Code = "B1",Width=707, Height = 1000 }, 
                new PaperType { Name = "B2", Code = "B2",Width=500, Height = 707 }, 
                new PaperType { Name = "B3", Code = "B3",Width=353, Height = 500 }, 
                new PaperType { Name = "B4", Code = "B4",Width=250, Height = 354, SupportDuplex = true }, 
                new PaperType{ Name = "B4_JIS_ROTATED", Code = "B4_JIS_ROTATED",Width=364, Height = 257 }, 
                new PaperType { Name = "B5", Code = "B5",Width=182, Height = 257 }, 
                new PaperType { Name = "B5_JIS", Code = "B5_JIS",SupportDuplex = true }, 
                new PaperType{ Name = "B5_JIS_ROTATED", Code = "B5_JIS_ROTATED",Width=257, Height = 182 , SupportDuplex = true}, 
                new PaperType{ Name = "B6_JIS", Code = "B6_JIS",Width=128, Height = 182 }, 
                new PaperType{ Name = "B6_JIS_ROTATED", Code = "B6_JIS_ROTATED",Width=182, Height = 128 }, 
                new PaperType { Name = "CSHEET", Code = "CSHEET",Width=431.8, Height = 558.8 }, 
                new PaperType{ Name = "DBL_JAPANESE_POSTCARD", Code = "DBL_JAPANESE_POSTCARD",Width=200, Height = 148 }, 
                new PaperType{ Name = "DBL_JAPANESE_POSTCARD_ROTATED", Code = "DBL_JAPANESE_POSTCARD_ROTATED",Width=148, Height = 200 }, 
                new PaperType { Name = "DSHEET", Code = "DSHEET",Width=558.8, Height = 863.6 }, 
                new PaperType { Name = "ENV_9", Code = "ENV_9",Width=98.4, Height = 225.4 }, 
                new PaperType { Name = "ENV_10", Code = "ENV_10",Width=104.8, Height = 241.3 }, 
                new PaperType { Name = "ENV_11", Code = "ENV_11",Width=114.3, Height = 263.5 }, 
                new PaperType { Name = "ENV_12", Code = "ENV_12",Width=120.7, Height = 279.4 }, 
                new PaperType { Name = "ENV_14", Code = "ENV_14",Width=127, Height = 292.1 }, 
                new PaperType { Name = "ENV_C5", Code = "ENV_C5",Width=162, Height = 229 }, 
                new PaperType { Name = "ENV_C3", Code = "ENV_C3",Width=324, Height = 458 }, 
                new PaperType { Name = "ENV_C4", Code = "ENV_C4",Width=229, Height = 324 }, 
                new PaperType { Name = "ENV_C6", Code = "ENV_C6",Width=114, Height = 162 }, 
                new PaperType { Name = "ENV_C65", Code = "ENV_C65",Width=114, Height = 229 }, 
                new PaperType { Name = "ENV_B4", Code = "ENV_B4",Width=250, Height = 353 }, 
                new PaperType { Name = "ENV_B5", Code = "ENV_B5",Width=176, Height = 250 }, 
                new PaperType { Name = "ENV_B6", Code = "ENV_B6",Width=176, Height = 125 }, 
                new PaperType { Name = "ENV_DL", Code = "ENV_DL",Width=110, Height = 220 }, 
                new PaperType { Name = "ENV_ITALY", Code = "ENV_ITALY",Width=110, Height = 230 }, 
                new PaperType { Name = "ENV_MONARCH", Code = "ENV_MONARCH",Width=98.4, Height = 190.5 }, 
                new PaperType { Name = "ENV_PERSONAL", Code = "ENV_PERSONAL",Width=92.1, Height = 165.1 }, 
                new PaperType { Name = "ESHEET", Code = "ESHEET",Width=863.6, Height = 1117.6 }, 
                new PaperType { Name = "EXECUTIVE", Code = "EXECUTIVE",Width=184.2, Height = 266.7, SupportDuplex = true }, 
                new PaperType{ Name = "FANFOLD_US", Code = "FANFOLD_US",Width=377.8, Height = 279.4 }, 
                new PaperType{ Name = "FANFOLD_STD_GERMAN", Code = "FANFOLD_STD_GERMAN",Width=215.9, Height = 304.8 }, 
                new PaperType{ Name = "FANFOLD_LGL_GERMAN", Code = "FANFOLD_LGL_GERMAN",Width=215.9, Height = 330.2 }, 
                new PaperType { Name = "FOLIO", Code = "FOLIO",Width=215.9, Height = 330.2, SupportDuplex = true }, 
                new PaperType{ Name = "JAPANESE_POSTCARD_ROTATED", Code = "JAPANESE_POSTCARD_ROTATED",Width=148, Height = 100 }, 
                new PaperType{ Name = "JENV_CHOU3", Code = "JENV_CHOU3",Width=0, Height = 0 }, 
                new PaperType{ Name = "JENV_CHOU3_ROTATED", Code = "JENV_CHOU3_ROTATED",Width=0, Height = 0 }, 
                new PaperType{ Name = "JENV_CHOU4", Code = "JENV_CHOU4",Width=0, Height = 0 }, 
                new PaperType{ Name = "JENV_CHOU4_ROTATED", Code = "JENV_CHOU4_ROTATED",Width=0, Height = 0 }, 
                new PaperType{ Name = "JENV_KAKU2", Code = "JENV_KAKU2",Width=0, Height = 0 }, 
                new PaperType{ Name = "JENV_KAKU2_ROTATED", Code = "JENV_KAKU2_ROTATED",Width=0, Height = 0 }, 
                new PaperType{ Name = "JENV_KAKU3", Code = "JENV_KAKU3",Width=0, Height = 0 }, 
                new PaperType{ Name = "JENV_KAKU3_ROTATED", Code = "JENV_KAKU3_ROTATED",Width=0, Height = 0 }, 
                new PaperType{ Name = "JENV_YOU4", Code = "JENV_YOU4",Width=0, Height = 0 }, 
                new PaperType{ Name = "JENV_YOU4_ROTATED", Code = "JENV_YOU4_ROTATED",Width=0, Height = 0 }, 
                new PaperType{ Name = "LAST", Code = "LAST",Width=0, Height = 0 }, 
                new PaperType{ Name = "LEDGER", Code = "LEDGER",Width=431.8, Height = 279.4, SupportDuplex = true }, 
                new PaperType { Name = "LEGAL", Code = "LEGAL",Width=215.9, Height = 355.6, SupportDuplex = true }, 
                new PaperType { Name = "LETTER", Code = "LETTER",Width=215.9, Height = 279.4, SupportDuplex = true }, 
                new PaperType{ Name = "LETTER_ROTATED", Code = "LETTER_ROTATED",Width=279.4, Height = 215.9 }, 
                new PaperType{ Name = "LETTERSMALL", Code = "LETTERSMALL",Width=215.9, Height = 279.4 }, 
                new PaperType { Name = "NOTE", Code = "NOTE",Width=215.9, Height = 279.4 }, 
                new PaperType { Name = "P16K", Code = "P16K",Width=146, Height = 215 }, 
                new PaperType{ Name = "P16K_ROTATED", Code = "P16K_ROTATED",Width=215, Height = 146 }, 
                new PaperType { Name = "P32K", Code = "P32K",Width=97, Height = 151 }, 
                new PaperType{ Name = "P32K_ROTATED", Code = "P32K_ROTATED",Width=151, Height = 97 }, 
                new PaperType { Name = "P32KBIG", Code = "P32KBIG",Width=97, Height = 151 }, 
                new PaperType{ Name = "P32KBIG_ROTATED", Code = "P32KBIG_ROTATED",Width=151, Height = 97 }, 
                new PaperType { Name = "PENV_1", Code = "PENV_1",Width=102, Height = 165 }, 
                new PaperType{ Name = "PENV_1_ROTATED", Code = "PENV_1_ROTATED",Width=165, Height = 102 }, 
                new PaperType { Name = "PENV_2", Code = "PENV_2",Width=102, Height = 176 }, 
                new PaperType{ Name = "PENV_2_ROTATED", Code = "PENV_2_ROTATED",Width=176, Height = 102 }, 
                new PaperType { Name = "PENV_3", Code = "PENV_3",Width=125, Height = 176 }, 
                new PaperType{ Name = "PENV_3_ROTATED", Code = "PENV_3_ROTATED",Width=176, Height = 125 }, 
                new PaperType { Name = "PENV_4", Code = "PENV_4",Width=110, Height = 208 }, 
                new PaperType{ Name = "PENV_4_ROTATED", Code = "PENV_4_ROTATED",Width=208, Height = 110 }, 
                new PaperType { Name = "PENV_5", Code = "PENV_5",Width=110, Height = 220 }, 
                new PaperType{ Name = "PENV_5_ROTATED", Code = "PENV_5_ROTATED",Width=220, Height = 110 }, 
                new PaperType { Name = "PENV_6", Code = "PENV_6",Width=120, Height = 230 }, 
                new PaperType{ Name = "PENV_6_ROTATED", Code = "PENV_6_ROTATED",Width=230, Height = 120 }, 
                new PaperType { Name = "PENV_7", Code = "PENV_7",Width=160, Height = 230 }, 
                new PaperType{ Name = "PENV_7_ROTATED", Code = "PENV_7_ROTATED",Width=230, Height = 160 }, 
                new PaperType{ Name = "PENV_8", Code = "PENV_8",Width=120, Height = 309 }, 
                new PaperType{ Name = "PENV_8_ROTATED", Code = "PENV_8_ROTATED",Width=309, Height = 120 }, 
                new PaperType { Name = "PENV_9", Code = "PENV_9",Width=229, Height = 324 }, 
                new PaperType{ Name = "PENV_9_ROTATED", Code = "PENV_9_ROTATED",Width=324, Height = 229 }, 
                new PaperType { Name = "PENV_10", Code = "PENV_10",Width=324, Height = 458 }, 
                new PaperType{ Name = "PENV_10_ROTATED", Code = "PENV_10_ROTATED",Width=458, Height = 324 }, 
                new PaperType { Name = "QUARTO", Code = "QUARTO",Width=215, Height = 275 }, 
                new PaperType { Name = "STATEMENT", Code = "STATEMENT",Width=139.7, Height = 215.9, SupportDuplex = true }, 
                new PaperType { Name = "TABLOID", Code = "TABLOID",Width=279.4, Height = 431.8 }, 
                new PaperType { Name = "OFICIO_II", Code = "OFICIO_II",SupportDuplex = true }, 
                new PaperType { Name = "8K", Code = "8K"}, 
                new PaperType { Name = "16K", Code = "16K"}, 
                new PaperType{ Name = "16K_ROTATED", Code = "16K_ROTATED"}, 
                new PaperType { Name = "ENV_6", Code = "ENV_6"}, 
                new PaperType { Name = "HAGAKI", Code = "HAGAKI"}, 
                new PaperType { Name = "OUFUKU_HAGAKI", Code = "OUFUKU_HAGAKI"}, 
                new PaperType { Name = "YOUKEI_4", Code = "YOUKEI_4"}, 
                new PaperType { Name = "YOUKEI_2", Code = "YOUKEI_2"}, 
                new PaperType { Name = "", Code = ""}
            };

            // The list built above is assigned as is. The indexer and any caller reading
            // PaperTypeList work on the same entries, so editing an entry through one changes it
            // for all.
            PaperTypeList = paperTypes;
        }
        #endregion Constructors 

        #region Properties (1) 

        /// <summary>
        /// Public setter: a caller may swap in another list. A null list makes the indexer throw
        /// ArgumentNullException from Where.
        /// </summary>
        public List<PaperType> PaperTypeList { get; set; }

        #endregion Properties 

        #region Indexers (1) 

        /// <summary>
        /// Looks up an entry by exact Code. A miss yields a new PaperType with Name and Code set to
        /// the requested code, Width, Height and SizeLevel 0 and SupportDuplex false. That entry is
        /// not added to PaperTypeList, so each miss gives a separate object.
        /// </summary>
        public PaperType this[string code]
        {
            get
            {
                // The comparison is ordinal and case-sensitive, so "a4" or "A4 " falls back
                // instead of matching A4. A null code matches no built-in entry, since all of them
                // have a non-null Code.
                var target = PaperTypeList.Where(q => q.Code == code);
                // Count() runs the filter over the list and ElementAt(0) runs it again, so a hit
                // walks the query twice. Example: this["XYZ"] returns a new entry with Name "XYZ",
                // Code "XYZ" and zero size.
                if (target.Count() <= 0) return new PaperType { Name = code, Code = code };
                // With duplicate codes the earliest entry in the list wins. The built-in list
                // repeats no code.
                return target.ElementAt(0);
            }
        }

        #endregion Indexers 
    }

    /// <summary>
    /// Plain data holder for one paper size. Every property is set independently, and nothing
    /// checks that Width and Height fit together or that Code matches Name.
    /// </summary>
    public class PaperType
    {
        #region Constructors (1) 

        public PaperType()
        {
        }

        #endregion Constructors 

        #region Properties (6) 

        /// <summary>
        /// Display text. In the built-in list and in the indexer's fallback it equals Code.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Lookup key for the PaperTypes indexer, matched exactly.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Given in millimetres in the built-in list. For example, 215.9 for LETTER is 8.5 inches
        /// times 25.4.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Can be smaller than Width, as for landscape entries like LEDGER at 431.8 by 279.4.
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Not set by the constructor, so every built-in entry and every fallback entry holds 0.
        /// </summary>
        public double SizeLevel { get; set; }

        /// <summary>
        /// A duplex entry may still have no size: 8.5X13.5", B5_JIS and OFICIO_II are duplex but 0
        /// by 0. A fallback entry from the indexer is always false.
        /// </summary>
        public bool SupportDuplex { get; set; }

        #endregion Properties 
    }
}
