using System;

namespace PrintControl.Entity
{
    /// <summary>
    /// Purpose: This class is used to save File Type Folders Information.
    /// </summary>
    [Serializable]
    public class FileTypeFolderEntity
    {
          #region Constructor

        /// <summary>
        /// Marked Serializable, so every field here is stored when the object is serialized; only
        /// the parameterless form exists.
        /// </summary>
        public FileTypeFolderEntity()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// To Set and Get the File Type Folder ID
        /// </summary>
        public string FileTypeFolderID { get; set; }

        /// <summary>
        /// To Set and Get the File Type Folder Name
        /// </summary>
        public string FolderName { get; set; }

        /// <summary>
        /// To Set and Get the File Type ID
        /// </summary>
        public int FileTypeID { get; set; }
        #endregion
    }
}
