/// <summary>
/// The owner of the actions that CTimerManager runs each frame; it keys them, one per owner and loop.
/// </summary>
public interface ITimer
{
}
