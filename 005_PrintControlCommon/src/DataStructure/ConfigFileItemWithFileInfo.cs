namespace PrintControl.Common.DataStructure
{
    using System;

    /// <summary>
    /// A file type item of a config with the file type's details
    /// Serializable: pages keep lists of it in ViewState.
    /// </summary>
    [Serializable]
    public class ConfigFileItemWithFileInfo
    {
        public int ConfigID { get; set; }

        public int FileTypeID { get; set; }

        public string FileTypeSuffix { get; set; }

        public string FileTypeName { get; set; }

        public string FileTypeDesc { get; set; }

        public string FileTypeIcon { get; set; }
    }
}
