/*
 * A Unity camera that follows a target in LateUpdate in one of three modes. In plain follow it
 * SmoothDamps toward target plus Offset and faces along -Offset. In timed transition, started by
 * SetTarget with a positive time, it blends to a new target and offset. In chase mode, set by
 * SetBehindCamera, it stays behind the target at a set height. With no target it adopts the local
 * player's CamFocus and snaps to a configured offset. Transitions and instant retargets push far
 * clip and fog out by how far the camera sits beyond the player offset, and pinch input changes a
 * clamped zoom distance with an elastic overshoot that UpdateZoom reads.
 */
using UnityEngine;

public class TargetFollowCamera : MonoBehaviour , IInputHandler
{
	public bool m_active = true;
	public Transform m_Target;
	public Transform m_CamTransform;

	public Vector3 m_Offset;
	public float m_restoreSpeed = 2f;
	public float m_fDistance = 9f;
	public float m_zoomMin = 6.5f;
	public float m_zoomMax = 9f;
	/// <summary>
	/// Pitch used by GetViewDirection, before yaw is applied.
	/// </summary>
	public Vector3 m_cameraRotEuler = new Vector3(32.75f, 0, 0);

	public float heightDamping = 0.5f;
	public float rotationdamping = 0.3f;

	private Vector3 m_DampVel = Vector3.zero;

	/// <summary>
	/// Applied only through the Offset setter; a direct write to m_Offset is not flipped.
	/// </summary>
	public bool m_Invert;

	public Vector3 Offset
	{
		// With m_Invert on, (0, 5, -8) is stored as (0, 5, 8).
		set
		{
			m_Offset = value;
			if (m_Invert)
			{
				m_Offset.z = -m_Offset.z;
			}
		}
		get
		{
			return m_Offset;
		}
	}

	/// <summary>
	/// Transition state: SetTarget writes it and _UpdateInterpolate reads it.
	/// </summary>
	private bool m_bInterpolate;
	private Vector3 m_FromPosition;
	private Quaternion m_FromRotation;
	private Vector3 m_ToPosition;
	private Quaternion m_ToRotation;
	private Transform m_NextTarget;
	private Vector3 m_NextOffset;
	private float m_fTotalInterpolateTime;
	private float m_fElapsedInterpolateTime;
	
	/// <summary>
	/// Base values; fog and far clip are always set to base plus excess, so repeated adjustments do
	/// not add up.
	/// </summary>
	private float m_fInitFogStart;
	private float m_fInitFogEnd;
	private float m_fInitFarClip;

	//use for zoom in/out
	private float m_elasticZoom = 0f;
	/// <summary>
	/// After Pinch, m_elasticZoom lies in [-1, 1]; the scale starts at 1 and UpdateZoom fades it to
	/// 0 once restoring begins.
	/// </summary>
	private float m_elasticZoomScale = 0f;
	private bool m_restoreZoom = false;
    public float m_cameraYRot;
    public float m_cameraHeight;
    public float m_camera_Distance;
    private float _RefHigh;
    private bool lookAtBehind = false;

	private float ElasticZoom
	{
		get
		{
			return m_elasticZoom * m_elasticZoomScale;
		}
	}

	void IInputHandler.Press(InputEvent ie)
	{
		// A touch starts fading out the elastic overshoot.
		m_restoreZoom = true;
	}
	
	void IInputHandler.Release(InputEvent ie)
	{	
	}
	
	void IInputHandler.Drag(InputEvent ie)
	{
	}

	void IInputHandler.TwoTouchDown(InputEvent ie)
	{
	}

	void IInputHandler.TwoTouchUp(InputEvent ie)
	{
		m_restoreZoom = true;
	}

	void IInputHandler.Pinch(InputEvent ie)
	{
		// Adds the current overshoot, so it carries into the next pinch. At distance 8.8 a zoom of
		// +0.5 totals 9.3, is clamped to 9 and leaves 0.3 as elastic; an overshoot of 2.5 is
		// scaled down to 1 with its sign kept.
		float zoom = -ie.deltaPinch * 80f * Time.deltaTime + ElasticZoom;
		float totalValue = m_fDistance + zoom;
		m_fDistance = RistrictZoom(m_fDistance, zoom);
		
		//frame rate goes high also make zoom height large and easy to zoom out max 1 level
		m_elasticZoom = totalValue - m_fDistance;
		float absElaticZ = Mathf.Abs(m_elasticZoom);
		if (absElaticZ > 1)
		{
			m_elasticZoom *= (1f / absElaticZ);
		}
		m_elasticZoomScale = 1f;
		m_restoreZoom = false;
	}

	void IInputHandler.Rotate(InputEvent ie)
	{
	}

	bool IInputHandler.isEnable()
	{
		// Input is handled only when the component is enabled and m_active is set.
		if (!enabled)
		{
			return false;
		}
		return m_active;
	}

	void Start()
	{
		if (m_CamTransform == null)
		{
			m_CamTransform = gameObject.transform;
		}

		// Captures the scene fog at startup as the base.
		m_fInitFogStart = RenderSettings.fogStartDistance;
		m_fInitFogEnd = RenderSettings.fogEndDistance;
	}

	public void SetFogStartEnd(float start, float end)
	{
		m_fInitFogStart = start;
		m_fInitFogEnd = end;
	}

	void LateUpdate()
	{
		// Unity's overloaded null check also treats a destroyed target as missing. A present
		// target with m_active off does nothing. A missing one is replaced by the pending
		// transition target or else CamFocus, and the camera snaps to an offset chosen by whether
		// GameStateCity exists; following starts on the next frame.
		if (m_Target == null || !m_active)
		{
			if (!m_Target)
			{
				if (ActorManager.Instance().LocalPlayer != null)
				{
					if (m_NextTarget == null)
					{
						m_Target = ActorManager.Instance().LocalPlayer.CamFocus;
						// During a transition the adopted target also becomes its destination, so
						// _UpdateInterpolate has something to move toward.
						if (m_bInterpolate && m_NextTarget == null)
						{
							m_NextTarget = m_Target;
						}
					}
					else
					{
						m_Target = m_NextTarget;
					}

					if (m_CamTransform == null)
					{
						m_CamTransform = gameObject.transform;
					}

                    m_CamTransform.position = (m_Target.position + ((GameStateCity.Instance() == null) ? GamePlayConfig.PlayerCameraOffset : GamePlayConfig.CityCameraOffset));
				}
			}
				
			return;
		}

        // Chase mode wins over plain follow, and plain follow wins over a transition.
        if (lookAtBehind)
        {
            SmoolDamping();
        }else  if (!m_bInterpolate)
        {
            // Position eases in over about 0.1 seconds, while rotation snaps at once.
            m_CamTransform.position = Vector3.SmoothDamp(m_CamTransform.position, m_Target.position + Offset, ref m_DampVel, 0.1f);
            m_CamTransform.rotation = Quaternion.LookRotation(-Offset);
        }
        else if (_UpdateInterpolate())
        {
            // When the transition ends, the next target and offset become current (Offset goes
            // through the setter so m_Invert applies), and the pending target is cleared.
            m_bInterpolate = false;
            m_Target = m_NextTarget;
            Offset = m_NextOffset;
            m_NextTarget = null;
        }
				
	}
	
	private bool _UpdateInterpolate()
	{
		// Time keeps running even with no next target, in which case the method returns false.
		m_fElapsedInterpolateTime += Time.deltaTime;
		if (m_NextTarget == null)
			return false;
		
		// With a total of 2 seconds and 0.5 elapsed, the ratio is 0.25; it is capped at 1.
		float interpolateRatio = m_fElapsedInterpolateTime / m_fTotalInterpolateTime;
		if (interpolateRatio > 1)
		{
			interpolateRatio = 1;
		}
		// The destination is recomputed each frame, so a moving target is tracked.
		m_ToPosition = m_NextTarget.position + m_NextOffset;
		Vector3 targetPos = Vector3.Lerp(m_FromPosition, m_ToPosition, interpolateRatio);
		m_CamTransform.position = Vector3.SmoothDamp(m_CamTransform.position, targetPos, ref m_DampVel, 0.1f);
		m_CamTransform.rotation = Quaternion.Lerp(m_FromRotation, m_ToRotation, interpolateRatio);
		//scroll fog camera to show the real fog mum is show
		float fOffsetLength = (m_CamTransform.position - m_NextTarget.position).magnitude - GamePlayConfig.PlayerCameraOffset.magnitude;
		// If the camera is 15 units from the target and the player offset is 10 long, far clip and
		// fog grow by 5; when the camera is nearer, the previous values stay.
		if (fOffsetLength > 0f)
		{
			SetFarClip(fOffsetLength);

			RenderSettings.fogStartDistance = m_fInitFogStart + fOffsetLength;
			RenderSettings.fogEndDistance = m_fInitFogEnd + fOffsetLength;
		}

		// Completion is reported only once the ratio reaches exactly 1 through the cap.
		return (interpolateRatio == 1) ? true : false;
	}

	private void UpdateZoom()
	{
		if (m_restoreZoom)
		{
			// A restore speed of 2 fades the scale from 1 to 0 in half a second.
			m_elasticZoomScale -= Time.deltaTime * m_restoreSpeed;
			if (m_elasticZoomScale <= 0)
			{
				m_elasticZoomScale = 0;
				m_restoreZoom = false;
			}
		}
		
		Vector3 viewDir = GetViewDirection();	
		// The camera sits on the view ray, at the zoom distance plus the remaining overshoot
		// behind the target.
		m_CamTransform.position = m_Target.position - viewDir * (m_fDistance + ElasticZoom);
	}
	
	private Vector3 GetViewDirection()
	{
        float rotY = m_cameraYRot;
		// Pitch from m_cameraRotEuler is applied first, then yaw from m_cameraYRot.
		return (Quaternion.Euler(0, rotY, 0) * Quaternion.Euler(m_cameraRotEuler) * Vector3.forward);
	}

	private float RistrictZoom(float curZoom, float deltaZoom)
	{
		// A request of 6 becomes m_zoomMin 6.5.
		return Mathf.Clamp(curZoom + deltaZoom, m_zoomMin, m_zoomMax);
	}

	private void SetFarClip(float fOffsetLength)
	{
		// The first value seen is kept as the base, so the excess does not build up.
		if (m_fInitFarClip <= 0f)
		{
			m_fInitFarClip = Camera.main.farClipPlane;
		}
		// Acts on Camera.main, not on a camera component of this object.
		Camera.main.farClipPlane = m_fInitFarClip + fOffsetLength;
	}

	public void SetTarget(Transform target, Vector3 offset, float fInterpolateTime = 0.0f)
	{
        lookAtBehind = false;
		// A time of zero or less snaps at once; a positive time starts a transition from the
		// current pose.
		if (fInterpolateTime <= 0.0f)
		{
			m_Target = target;
			Offset = offset;

			if (m_CamTransform == null)
			{
				m_CamTransform = gameObject.transform;
			}
			m_CamTransform.position = m_Target.position + Offset;
			
			//reset FogStart/End when init farClipPlane
			//scroll fog camera to show the real fog mum is show
			float fOffsetLength = (offset.magnitude) - GamePlayConfig.PlayerCameraOffset.magnitude;
			// The excess can be negative, which pulls the far clip in. An offset 8 long against a
			// player offset 10 long gives -2. Fog is only moved when a fog base exists.
			if (fOffsetLength != 0)
			{
				SetFarClip(fOffsetLength);
				if (m_fInitFogStart != 0 || m_fInitFogEnd != 0)
				{
					RenderSettings.fogStartDistance = m_fInitFogStart + fOffsetLength;
					RenderSettings.fogEndDistance = m_fInitFogEnd + fOffsetLength;
				}
			}

			m_bInterpolate = false;
		}
		else
		{
			m_bInterpolate = true;

			m_NextTarget = target;
			m_NextOffset = offset;

			if (m_CamTransform == null)
			{
				m_CamTransform = gameObject.transform;
			}
			m_FromPosition = m_CamTransform.position;
			m_FromRotation = m_CamTransform.rotation;
			m_ToPosition = m_NextTarget.position + m_NextOffset;
			// The end rotation faces back along the new offset, as plain follow does.
			m_ToRotation = Quaternion.LookRotation(-m_NextOffset);

            m_fTotalInterpolateTime = fInterpolateTime;
            m_fElapsedInterpolateTime = 0.0f;
		}
	}

    public void SetBehindCamera(Transform target,float cameraHeight, float cameraDistance)
    {
        m_Target = target;
        m_cameraHeight = cameraHeight;
        m_camera_Distance = cameraDistance;
        
        // Chase mode stays on until the next SetTarget call clears it.
        lookAtBehind = true;
    }

    private void SmoolDamping()
    {
        if (!m_Target || !m_CamTransform)
	        return;

        float wantedHeight = m_Target.position.y + m_cameraHeight;
        float currentHeight = m_CamTransform.position.y;
     
        // Only the height is damped, by heightDamping seconds; the horizontal position follows the
        // target directly.
        currentHeight = Mathf.SmoothDamp(currentHeight, wantedHeight, ref _RefHigh, heightDamping);
        // Keeps the camera's current yaw, so the chase distance is measured along the way it
        // already faces.
        Quaternion currentRotation = Quaternion.Euler(0, m_CamTransform.eulerAngles.y, 0);

       
        m_CamTransform.position = m_Target.position;
        m_CamTransform.position -= currentRotation * Vector3.forward * m_camera_Distance;
        m_CamTransform.position = new Vector3(m_CamTransform.position.x, currentHeight, m_CamTransform.position.z);
        
        // Runs after the position is final, so the camera always ends the frame aimed at the
        // target.
        m_CamTransform.LookAt(m_Target);
    }
	
}
