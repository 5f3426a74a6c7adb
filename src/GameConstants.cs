using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Music names per activity and the colours of the score effects.
/// </summary>
public class GameConstants
{
	/// <summary>
	/// The music clip each activity plays while it runs.
	/// </summary>
	public static readonly Dictionary<GameEnums.eActivity, string> ACTIVITY_MUSIC = new Dictionary<GameEnums.eActivity, string>
	{
		{ GameEnums.eActivity.ARCHERY,		"SGAMES_IG_MUS_Archery" },
		{ GameEnums.eActivity.BASKETBALL,	"SGAMES_IG_MUS_Basketball" },
		{ GameEnums.eActivity.HURDLE,		"SGAMES_IG_MUS_Hurdles" },
		{ GameEnums.eActivity.JUMP,			"SGAMES_IG_MUS_Trampoline" },
		{ GameEnums.eActivity.SKI,			"SGAMES_IG_MUS_Ski" },
		{ GameEnums.eActivity.SPRINT,		"SGAMES_IG_MUS_Sprint" },
	};

	public static readonly Color VFX_BLUE = new Color(0.2f, 0.6f, 1f, 1f);
	public static readonly Color VFX_RED = new Color(1f, 0.25f, 0.2f, 1f);
	public static readonly Color VFX_YELLOW = new Color(1f, 0.9f, 0.2f, 1f);
}
