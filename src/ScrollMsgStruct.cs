/// <summary>
/// A line of the broadcast scroller; Type 1 is shown first.
/// </summary>
public class ScrollMsgStruct
{
	public string Msg;
	public int Type;
}
