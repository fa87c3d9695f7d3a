/*
 * Describes a paper type by id, code and name, with a decimal width and height, a string size
 * level and a string IsDeleted flag.
 */
namespace PrintControl.Entity
{
    public interface IPaperTypesEntity
    {
        int PaperTypeID
        {
            get;
            set;
        }
        string PaperTypeCode
        {
            get;
            set;
        }
        string PaperTypeName
        {
            get;
            set;
        }
        /// <summary>
        /// PaperWidth and PaperHeight carry no unit in this interface, so producers and readers
        /// must use the same one.
        /// </summary>
        decimal PaperWidth
        {
            get;
            set;
        }
        decimal PaperHeight
        {
            get;
            set;
        }
        string SizeLevel
        {
            get;
            set;
        }
        string IsDeleted
        {
            get;
            set;
        }
    }
}
