/*
 * Detects a swipe across the middle of the screen during a QTE, while the trail in the QTE UI
 * follows the finger.
 */
using UnityEngine;

public class QTEFingerEvent : MonoBehaviour 
{
	enum ESubState
	{
		Unknow = -1,
		Start,
		Move,
		End,
		Num,
	}
	
	private Vector2 m_StartPos;
	private float m_fDistance;
	private int m_iHalfWidth;
	private int m_iOffset;
	private bool m_bLeft;
	
	private ESubState   m_eSubState = ESubState.Unknow;

	public bool HaveCut
	{
		get;
		set;
	}

	public Vector3 CutPos
	{
		get;
		set;
	}
	
	public void HandleOnFingerHover(FingerHoverEvent eventData)
	{
	}

	public void HandleOnFingerStationary(FingerMotionEvent eventData)
	{
	}
	
	public void HandleOnFingerMove(FingerMotionEvent eventData)
	{
		ComponentSingleton<QTEUI>.Ins.SetTrialPos(eventData.Position);
		// Screen metrics and the starting half are cached on the first move; a cut needs the
		// finger to pass the middle by a twentieth of the width, for example beyond 594 on a
		// 1080-wide screen.
		if (m_iHalfWidth == 0)
		{
			m_iHalfWidth = Screen.width / 2;
			m_iOffset = Screen.width / 20;
			m_bLeft = eventData.Position.x < m_iHalfWidth;
		}

		if (m_bLeft)
		{
			if (eventData.Position.x > m_iHalfWidth + m_iOffset)
			{
				HaveCut = true;
				m_bLeft = false;
			}
		}
		else
		{
			if (eventData.Position.x < m_iHalfWidth - m_iOffset)
			{
				HaveCut = true;
				m_bLeft = true;
			}
		}
	}
}
