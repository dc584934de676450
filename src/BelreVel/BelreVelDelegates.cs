namespace BelreVel
{
	public delegate void Fun(Param p);

	/// <summary>
	/// Returns the delay before the next call; 0 ends the loop.
	/// </summary>
	public delegate float loopFun(Param p);
}
