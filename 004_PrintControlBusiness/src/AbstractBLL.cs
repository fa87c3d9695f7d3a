namespace PrintControl.Business
{
    /// <summary>
    /// Base class of the business classes. Their members are all static, so it holds none.
    /// </summary>
    public abstract class AbstractBLL
    {
    }
}
