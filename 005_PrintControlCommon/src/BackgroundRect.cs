namespace PrintControl.Common
{
    /// <summary>
    /// A background rectangle of a page, as IChangeRect maps an old one to a new one
    /// </summary>
    public class BackgroundRect
    {
    }
}
