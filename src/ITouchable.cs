/// <summary>
/// Something that takes touches from the touch dispatcher through its TouchHandler.
/// </summary>
public interface ITouchable
{
	/// <summary>
	/// A touch begins; returns whether this touchable claims it (then it gets its moves and end).
	/// </summary>
	bool OnTouchBegan(TouchEvent evt);

	/// <summary>
	/// A claimed touch moves.
	/// </summary>
	void OnTouchMoved(TouchEvent evt);

	/// <summary>
	/// A claimed touch ends or is cancelled.
	/// </summary>
	void OnTouchEnded(TouchEvent evt);
}
