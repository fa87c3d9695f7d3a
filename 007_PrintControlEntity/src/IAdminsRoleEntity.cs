using System;

namespace PrintControl.Entity
{
	#region AdminsRoleEntity
	
	/// <summary>
	/// Links an administrator, by AdminName, to a role by RoleID.
	/// </summary>
	public interface IAdminsRoleEntity
	{
        Int32 AdminRoleID { get; set; }
        String AdminName { get; set; }
        Int32 RoleID { get; set; }
	}
    /// <summary>
    /// Indexer exposes the concrete AdminsRoleEntity.
    /// </summary>
    public interface IAdminsRoleEntityCollection : System.Collections.ICollection
    {
        AdminsRoleEntity this[int index] { get; set; }

        //Adds the pAdminsRoleEntity AdminsRoleEntity to the internally held IList.
        void Add(AdminsRoleEntity pAdminsRoleEntity);

        //Clears the internally held IList.
        void Clear();
    }
	
	#endregion
}
