/*
 * Non-generic ICollection of UsersEntity items, with a positional indexer, Add and Clear.
 */
using System.Collections;

namespace PrintControl.Entity
{
	public interface IUsersEntityCollection : ICollection
	{
		UsersEntity this[int index] { get; set; }
		void Add(UsersEntity pUsersEntity);
		void Clear();
	}
}
