using System;

namespace PrintControl.Entity
{
	#region AdminsEntity
	
	/// <summary>
	/// Administrator account contract; IsDisabled and IsAdmin are Int32 flags.
	/// </summary>
	public interface IAdminsEntity
	{
        String AdminName { get; set; }
        String AdminPWD { get; set; }
        String RealName { get; set; }
        Int32 IsDisabled { get; set; }
        Int32 IsAdmin { get; set; }
        System.DateTime LastLoginDttm { get; set; }
	}
    /// <summary>
    /// Indexer is typed to the concrete AdminsEntity class.
    /// </summary>
    public interface IAdminsEntityCollection : System.Collections.ICollection
    {
        AdminsEntity this[int index] { get; set; }

        //Adds the pAdminsEntity AdminsEntity to the internally held IList.
        void Add(AdminsEntity pAdminsEntity);

        //Clears the internally held IList.
        void Clear();
    }
	
	#endregion
}
