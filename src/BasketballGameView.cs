/// <summary>
/// View of the Basketball activity
/// </summary>
public class BasketballGameView : ActivityView
{
}
