using System;

namespace PrintControl.Entity
{
	#region UserAgentsEntity
	/// <summary>
	/// This file represents the UserAgents business entity.<br /><br />
	/// Links a user to another user acting as agent, both by integer id.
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
