/*
 * Hurdle game view that adds nothing to ActivityView.
 */
using UnityEngine;

public class HurdleGameView : ActivityView 
{	
	public HurdleGameView() 
	{}
}
