/// <summary>
/// The argument a window or widget is shown with.
/// </summary>
public interface IParameter
{
}
