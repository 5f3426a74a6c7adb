using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the intro movie natively; the skip button sends the main-menu trigger.
/// </summary>
public class IntroView : View
{
    private const bool USE_SKIP_BUTTON 										= true;						// should we display skip btn?
    private const string BACK_ACTION_TRIGGER								= "GO_TO_MAIN_MENU";		// trigger used when skip btn is clicked
    private const string MOVIE_NAME		                                    = "Intro";
    private const	NativeMoviePlayer.eScaleType	SCALE_TYPE				= NativeMoviePlayer.eScaleType.FIT_BEST;
    private const	bool							USE_FULL_SCREEN_TRANSPARENT_SKIP_BUTTON	= true;		// should background have a transparent skip layer (only applies if USE_SKIP_BUTTON = true)

    public override void OnViewLoaded(Dictionary<string, object> parameters)
    {
        // The keys are read by the movie player, so they must match the names it expects.
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("MOVIE_FILENAME", MOVIE_NAME);
        dict.Add("USE_SKIP_BUTTON", USE_SKIP_BUTTON);
        dict.Add("BACK_ACTION_TRIGGER", BACK_ACTION_TRIGGER);
        dict.Add("SCALE_TYPE", SCALE_TYPE);
        dict.Add("IS_SKIP_BUTTON_ALWAYS_VISIBLE", true);
        dict.Add("USE_FULL_SCREEN_TRANSPARENT_SKIP_BUTTON", USE_FULL_SCREEN_TRANSPARENT_SKIP_BUTTON);
        
        NativeMoviePlayer.Play(MOVIE_NAME, dict);
    }
}
