/*
 * Forwards dealing-animation events from the clips to C# event subscribers, passing this
 * component's GameObject as the sender so handlers know which animated object fired.
 */
using UnityEngine;

/// <summary>
/// 发牌动画事件：the clips "SendCard_hs{dir}" call these functions as animation events.
/// </summary>
public class TelnenexAnimationEvent : MonoBehaviour
{
	public delegate void EventHandler(GameObject sender);

	public event EventHandler DealOneCard;
	public event EventHandler DealCardToSeatZero;
	public event EventHandler DealCardToSeatOne;
	public event EventHandler DealCardToSeatTwo;
	public event EventHandler DealCardToSeatThree;

	public void OnDealOneCard()
	{
		Raise(DealOneCard);
	}

	public void OnDealCardToSeat(int seat)
	{
		// Seats 0, 1 and 2 pick their own events; any other number, such as 3, 4 or -1, raises
		// DealCardToSeatThree.
		Raise(seat == 0 ? DealCardToSeatZero : seat == 1 ? DealCardToSeatOne : seat == 2 ? DealCardToSeatTwo : DealCardToSeatThree);
	}

	private void Raise(EventHandler handler)
	{
		// A seat whose event has no subscriber is skipped.
		if (handler != null)
		{
			handler(gameObject);
		}
	}
}
