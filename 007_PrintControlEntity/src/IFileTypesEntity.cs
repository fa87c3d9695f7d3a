/*
 * Describes a file type by id, suffix, name, description and icon, with a deleted flag.
 */
namespace PrintControl.Entity
{
    public interface IFileTypesEntity
    {
        int FileTypeID
        {
            get;
            set;
        }
        string FileTypeSuffix
        {
            get;
            set;
        }
        string FileTypeName
        {
            get;
            set;
        }
        string FileTypeDesc
        {
            get;
            set;
        }
        string FileTypeIcon
        {
            get;
            set;
        }
        /// <summary>
        /// IsDeleted is a string rather than a bool, and only the code that reads it decides which
        /// value means deleted.
        /// </summary>
        string IsDeleted
        {
            get;
            set;
        }
    }
}
