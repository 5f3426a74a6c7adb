/*
 * Lazily created singleton that shows floating scores and texts by taking objects from two
 * ResourcePools, colouring them, playing them and handing each one back to its pool when its
 * animation-done callback fires. Only scores are tracked in m_AnimatedScores, so Clear and IsEmpty
 * concern scores alone. Each score played also steps through an optional list of sound clips in
 * turn.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimatedScoreManager : MonoBehaviour
{
	private const string PREFAB_PATH = "Prefabs/Activity/ScoreManagers/AnimatedScoreManager";

	public enum 	eAnimatedFontColor
	{
		BLUE,
		ORANGE,
		RED
	};

	public ResourcePool 			m_ScorePool;
	public ResourcePool 			m_TextPool;
	public Transform 				m_ScoreTargetPosition;
	public Material					m_BlueColor;
	public Material					m_OrangeColor;
	public Material					m_RedColor;
	// SFX
	[SerializeField] private List<AudioClip> m_SequentialScoreSFX;
	/// <summary>
	/// Index of the next clip in m_SequentialScoreSFX; wraps with a modulo so the clips repeat in
	/// order.
	/// </summary>
	private int 					m_CurrentScoreSFX = 0;

	private static AnimatedScoreManager 	m_Instance = null;
	private List<AnimatedScore>				m_AnimatedScores = new List<AnimatedScore>();

	/// <summary>
	/// Lets callers test for an instance without the Instance getter creating one from the prefab.
	/// </summary>
	public static 	bool IsInstanceNull
	{
		get
		{
			return m_Instance == null;
		}
	}

	public bool IsEmpty
	{
		get
		{
			return m_AnimatedScores.Count == 0;
		}
	}

	public static 	AnimatedScoreManager 	Instance
	{
		get
		{
			// The first access loads the prefab from Resources and instantiates it.
			if (m_Instance == null)
			{
				GameObject 		prefab = Resources.Load(PREFAB_PATH) 		as GameObject;
				m_Instance = (Instantiate(prefab) as GameObject).GetComponent<AnimatedScoreManager>();
			}

			return m_Instance;
		}
	}


	//-------------------
	//- PUBLIC METHODS --
	//-------------------
	public void 	PlayAnimatedScore(float score, AnimatedFont.eAnimatedFontSize size, Vector3 position, bool emitSpark = false, AnimatedScoreManager.eAnimatedFontColor color = AnimatedScoreManager.eAnimatedFontColor.BLUE, bool useFade = false)
	{
		GameObject 		animatedGO = (m_ScorePool.GetResource(true) as GameObject);
		AnimatedScore 	animatedScore = animatedGO.GetComponent<AnimatedScore>();
		animatedScore.m_UseFade = useFade;
		animatedScore.Play(score, size, position, m_ScoreTargetPosition.position, emitSpark);
		SetColor(animatedScore, color);

		// The callback clears itself before recycling, so a pooled object reused later does not
		// carry the old closure, then untracks the score and returns it to the score pool.
		animatedScore.m_OnAnimationDone = delegate() {
			animatedScore.m_OnAnimationDone = null;
			m_AnimatedScores.Remove(animatedScore);
			m_ScorePool.RecycleResource(animatedScore.gameObject);
		};

		m_AnimatedScores.Add(animatedScore);

		if(m_SequentialScoreSFX != null && m_SequentialScoreSFX.Count > 0)
		{
			// With three clips the sounds play 0, 1, 2, 0, 1, ... one per score.
			AudioManager.Instance.PlaySFX(m_SequentialScoreSFX[m_CurrentScoreSFX]);
			m_CurrentScoreSFX = (m_CurrentScoreSFX + 1) % m_SequentialScoreSFX.Count;
		}
	}

	public void 	PlayAnimatedText(string text, AnimatedFont.eAnimatedFontSize size, Vector3 position, bool emitSpark = true, AnimatedScoreManager.eAnimatedFontColor color = AnimatedScoreManager.eAnimatedFontColor.BLUE, bool useFade = false)
	{
		GameObject 		animatedGO = (m_TextPool.GetResource(true) as GameObject);
		AnimatedText 	animatedText = animatedGO.GetComponent<AnimatedText>();
		animatedText.m_UseFade = useFade;
		SetColor(animatedText, color);
		animatedText.Play(text, size, position, emitSpark);
		
		// Texts are not added to m_AnimatedScores, so Clear leaves them alone; the callback only
		// returns them to the text pool.
		animatedText.m_OnAnimationDone = delegate() {
			animatedText.m_OnAnimationDone = null;
			m_TextPool.RecycleResource(animatedText.gameObject);
		};
	}

	/// <summary>
	/// Destroys the tracked score objects rather than recycling them, then empties the list so
	/// IsEmpty becomes true.
	/// </summary>
	public void		Clear()
	{
		// destroy all existing animated scores
		foreach (AnimatedScore animatedScore in m_AnimatedScores)
		{
			Destroy(animatedScore.gameObject);
		}

		m_AnimatedScores.Clear();
	}


	//--------------------
	//- PROTECTED METHODS --
	//--------------------
	protected void	SetColor(AnimatedFont animatedFont, AnimatedScoreManager.eAnimatedFontColor color)
	{
		// A colour value with no case leaves the font's material unchanged.
		switch(color)
		{
		case AnimatedScoreManager.eAnimatedFontColor.BLUE:
			animatedFont.SetColor(m_BlueColor);
			break;
		case AnimatedScoreManager.eAnimatedFontColor.ORANGE:
			animatedFont.SetColor(m_OrangeColor);
			break;
		case AnimatedScoreManager.eAnimatedFontColor.RED:
			animatedFont.SetColor(m_RedColor);
			break;
		}
	}
}
