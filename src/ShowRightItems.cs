/// <summary>
/// An empty class; it holds no state and defines no behavior.
/// </summary>
public class ShowRightItems
{
}
