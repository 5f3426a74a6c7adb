using System.Collections.Generic;

/// <summary>
/// A part of a view that is told when its view loads, with the view's parameters.
/// </summary>
public class ViewComponent : Observer
{
	/// <summary>
	/// Called by the view holding this component when it loads.
	/// </summary>
	public virtual void OnViewLoaded(Dictionary<string, object> parameters)
	{
	}
}
