/*
 * Holds one file-type record as a serializable object: a suffix, a name, a description, an icon
 * reference and a one-character deletion marker. The five-argument constructor fills the string
 * fields directly and leaves the identifier at 0. Every setter checks its length limit before
 * comparing the old and new values, and any difference sets the shared _bIsChanged flag. Later
 * assignments cannot turn that flag back to false.
 */
using System;
using System.Xml.Serialization;

namespace PrintControl.Entity
{	
	/// Represents the entity object for 'FileTypes'.
	[System.Serializable]
	public class FileTypesEntity : IFileTypesEntity
	{
		/// <summary>
		/// Leaves every string null and FileTypeID at 0, and nothing is marked changed.
		/// </summary>
		public FileTypesEntity() {}

		public FileTypesEntity(
			string pFileTypeSuffix,
			string pFileTypeName,
			string pFileTypeDesc,
			string pFileTypeIcon,
			string pIsDeleted) 
		{ 
			// These assignments skip the length checks and the change tracking of the setters
			// below.
			_filetypesuffix = pFileTypeSuffix;
			_filetypename = pFileTypeName;
			_filetypedesc = pFileTypeDesc;
			_filetypeicon = pFileTypeIcon;
			_isdeleted = pIsDeleted;
		}
															
		/// <summary>
		/// The identifier is not a constructor argument, so a constructed entity reports 0 here
		/// until the property is assigned.
		/// </summary>
		protected int _filetypeid;

		/// <summary>	
		/// Gets/Sets the value of FileTypeID	
		/// </summary>
		public virtual int FileTypeID
		{
			get { return _filetypeid; }
			set 
			{ 
				_bIsChanged |= (!_filetypeid.Equals(value));
				_filetypeid = value;
			}
		}
								
		protected string _filetypesuffix;

		/// <summary>	
		/// Gets/Sets the value of FileTypeSuffix	
		/// </summary>
		public virtual string FileTypeSuffix
		{
			get { return _filetypesuffix; }
			set 
			{ 
				// For example, a 20-character suffix is accepted, and a 21-character one throws
				// ArgumentOutOfRangeException naming FileTypeSuffix.
				if(value != null && value.Length > 20)
				{ 
					throw new System.ArgumentOutOfRangeException("FileTypeSuffix", "FileTypeSuffix value, cannot contain more than 20 characters");
				} 
				_bIsChanged |= (_filetypesuffix != value);
				_filetypesuffix = value;
			}
		}
								
		protected string _filetypename;

		/// <summary>	
		/// Gets/Sets the value of FileTypeName	
		/// </summary>
		public virtual string FileTypeName
		{
			get { return _filetypename; }
			set 
			{ 
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("FileTypeName", "FileTypeName value, cannot contain more than 255 characters");
				} 
				_bIsChanged |= (_filetypename != value);
				_filetypename = value;
			}
		}
								
		protected string _filetypedesc;

		/// <summary>	
		/// Gets/Sets the value of FileTypeDesc	
		/// </summary>
		public virtual string FileTypeDesc
		{
			get { return _filetypedesc; }
			set 
			{ 
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("FileTypeDesc", "FileTypeDesc value, cannot contain more than 255 characters");
				} 
				_bIsChanged |= (_filetypedesc != value);
				_filetypedesc = value;
			}
		}
								
		protected string _filetypeicon;

		/// <summary>	
		/// Gets/Sets the value of FileTypeIcon	
		/// </summary>
		public virtual string FileTypeIcon
		{
			get { return _filetypeicon; }
			set 
			{ 
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("FileTypeIcon", "FileTypeIcon value, cannot contain more than 255 characters");
				} 
				_bIsChanged |= (_filetypeicon != value);
				_filetypeicon = value;
			}
		}
								
		/// <summary>
		/// The deletion marker is a string of at most one character, kept apart from the boolean
		/// _bIsDeleted field.
		/// </summary>
		protected string _isdeleted;

		/// <summary>	
		/// Gets/Sets the value of IsDeleted	
		/// </summary>
		public virtual string IsDeleted
		{
			get { return _isdeleted; }
			set 
			{ 
				if(value != null && value.Length > 1)
				{ 
					throw new System.ArgumentOutOfRangeException("IsDeleted", "IsDeleted value, cannot contain more than 1 characters");
				} 
				// Replacing a non-null value with null, or null with a value, counts as a change.
				_bIsChanged |= (_isdeleted != value);
				_isdeleted = value;
			}
		}
						
		protected bool _bIsDeleted;
		protected bool _bIsChanged;

	} // End of Class
}
