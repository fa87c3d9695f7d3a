/*
 * Contract for producing a replacement BackgroundRect from an existing one.
 */
namespace PrintControl.Common
{
	public interface IChangeRect
	{
		BackgroundRect GetNewRect(BackgroundRect oldRect);
	}
}
