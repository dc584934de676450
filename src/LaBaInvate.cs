/// <summary>
/// Declares an empty public class with no fields, methods or constructors.
/// </summary>
public class LaBaInvate
{
}
