namespace PrintControl.Entity
{
	/// <summary>
	/// Links a user to another user acting as agent, both by integer id.
	/// </summary>
	public partial interface IUserAgentsEntity
	{
		int AgentId { get; set; }
		int Userid { get; set; }
		int AgentUserId { get; set; }
	}
}
