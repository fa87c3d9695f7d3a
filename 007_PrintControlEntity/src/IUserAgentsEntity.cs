using System;

namespace PrintControl.Entity
{
	#region UserAgentsEntity
	/// <summary>
	/// This file represents the UserAgents business entity.<br /><br />
	/// </summary>
	public partial interface IUserAgentsEntity
	{
        /// <summary>
        /// Agent-user delegation contract.
        /// </summary>
        Int32 AgentId { get; set; }
        Int32 Userid { get; set; }
        Int32 AgentUserId { get; set; }
	}
	#endregion
}
