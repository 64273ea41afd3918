/*
 * Moves a pooled projectile VFX along its forward direction and deals damage through BattleHelper.
 * Init must run after Caster is set: it fixes the direction, randomises the first damage tick,
 * schedules ReleaseMe after the duration scaled by the caster's time scale, and resets runtime
 * counters through Restart. Each frame Update counts down the start delay, moves, ticks damage at
 * the set interval, and explodes on a non-penetrating hit, on countdown expiry or on falling below
 * the caster. Trigger contacts deal contact or area damage.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Projectile : MonoBehaviour 
{
	public enum ETargetType
	{
		Enemy,
		Teammate,
		Self,
		All,
	}
	
	public enum EDamageShape
	{
		Circular,
		Ring,
	}
	
	public float m_Speed = 15f;
	public float m_YSpeed;
	public float m_fGravity;
	public float m_Duration = 4;
	public bool m_Penetrate;
	
	public int m_DamageCount = 99;
	public float m_DamageInterval;
	
	public float m_ExplodeCountDown;
	public float m_Delay;
	public bool m_RepeatDamage;
	
	public EDamageShape m_eDamageShape;
	public float m_Height;
	public float m_InnerRadius;
	public float m_Radius = 0.5f;
	public float m_ExplosionRadius;
	public ETargetType m_TargetType;
	
	public string m_DestoryVFX;
	public float m_DestoryVFXDuration = 1;
	public string m_HitVFX;
	public float m_HitVFXDuration = 1;
	public string m_ExplodeVFX;
	public float m_ExplodeVFXDuration = 1;

	public string m_SFX;
	public string m_HitSFX;
	public string m_ExplodeSFX;
	
	protected Actor m_Caster;
	protected Vector3 m_Direction;
	protected ReactSkillConfig m_Skill;
	protected float m_YSpeedRT;
	protected float m_fDelayRT;
	protected float m_DamageCountRT;
	protected float m_ExplodeCountDownRT;
	protected int m_iDamageIndex = -1;
	
	[HideInInspector]
	public Transform m_Transform;
	
	protected VFX m_VFX;
	
	protected float m_fDamageElapsed = 999f;
	
	public bool IsLocalControl
	{
		get {return true;}
	}
	
	public Actor Caster
	{
		get { return m_Caster; }
		set { m_Caster = value; }
	}
	
	public Vector3 Direction
	{
		get { return m_Direction; }
	}
	
	public HashSet<Actor> HurtActors { get; set; }
	public ReactSkillConfig Skill { get { return m_Skill; } set { m_Skill = value; } }
	public int DamageIndex { get { return m_iDamageIndex; } set { m_iDamageIndex = value; } }

	public void Start () 
	{
	}
	
	public void Init()
	{
		m_Transform = transform;
		m_Direction = m_Transform.forward;
		if (m_DamageInterval <= 0f)
		{
			m_DamageInterval = 0.05f;
		}
		
		// The first damage tick lands at a random point within one interval, for example anywhere
		// in the first 0.2 seconds for an interval of 0.2.
		m_fDamageElapsed = UnityEngine.Random.Range( 0f, m_DamageInterval );
		
		if (m_RepeatDamage)
		{
			m_iDamageIndex = BattleHelper.GenDamageIndex();
		}
		 
		if (!string.IsNullOrEmpty(m_SFX))
		{
			BattleHelper.PlaySFX(m_SFX, m_Transform.position, m_Transform, m_Caster.PlayerType);
		}
		 
		m_VFX = GetComponent<VFX>();
		if (m_VFX == null)
		{
			Logger.LogError("Projectile without VFX:" + name);
		}
		// Lifetime scales with the caster's time scale: a duration of 4 with a time scale of 2
		// gives 2 seconds.
		m_VFX.fLifetime = m_Duration / m_Caster.TimeScale;
		
		Invoke("ReleaseMe", m_VFX.fLifetime);
		
		// Non-repeating projectiles get a hurt-actor set once; pooled reuses keep it, and Restart
		// empties it.
		if (!m_RepeatDamage && HurtActors == null)
		{
			HurtActors = new HashSet<Actor>();
		}
		
		Restart();
	}
	
	void Restart()
	{
		// Copies the configured values into runtime fields so each use starts from them.
		m_fDelayRT = m_Delay;
		m_YSpeedRT = m_YSpeed;
		m_DamageCountRT = m_DamageCount;
		m_ExplodeCountDownRT = m_ExplodeCountDown;
		
		if (HurtActors != null)
		{
			HurtActors.Clear();
		}
	}
	
	private void ReleaseMe()
	{
		m_Caster  = null;
		TSingleton<VFXPool>.Instance().ReleaseVFX(m_VFX, false);
		// Cancelling invokes keeps a scheduled ReleaseMe from firing again after an early release.
		CancelInvoke();
	}

	void Update () 
	{
		if (m_fDelayRT > 0f)
		{
			m_fDelayRT -= m_Caster.DeltaTime;
		}
		else
		{
			Vector3 move = m_Direction * m_Speed * m_Caster.DeltaTime;

			if (m_fGravity != 0f)
			{
				// Gravity accumulates with unscaled Time.deltaTime while movement uses the
				// caster's delta; a projectile under gravity explodes once it falls below the
				// caster's height.
				m_YSpeedRT += m_fGravity * Time.deltaTime;
				if (m_Caster != null)
				{
					if (m_Transform.position.y < m_Caster.Position.y)
					{
						_Explode();
						return;
					}
				}
			}

			if (m_YSpeedRT != 0) {
				move.y += m_YSpeedRT * m_Caster.DeltaTime;
			}
			
			m_Transform.position += move;
			
			m_fDamageElapsed += Time.deltaTime;
			// Damage is counted only when it executes; with a count of 3, a penetrating projectile
			// deals three hits and then flies on without damage.
			if (m_DamageCountRT > 0f 
				&& m_fDamageElapsed >= m_DamageInterval)
			{
				bool bExcuted = BattleHelper.DoProjectileDamage(this);
				if (bExcuted)
				{
					m_DamageCountRT--;
				}
				if (bExcuted && !string.IsNullOrEmpty(m_HitSFX))
				{
					BattleHelper.PlaySFX(m_HitSFX, m_Transform.position, null, m_Caster.PlayerType);
				}

				if (bExcuted && !m_Penetrate)
				{
					_Explode();
					return;
				}
				m_fDamageElapsed = 0f;
			}
			
			if (m_ExplodeCountDownRT > 0f)
			{
				m_ExplodeCountDownRT -= Time.deltaTime;
				// A zero countdown means no timed explosion; a countdown of 1 explodes on the
				// first frame its remainder goes negative.
				if (m_ExplodeCountDownRT < 0f)
				{
					_Explode();
					return;
				}
			}

			if( m_Caster == null || !m_Caster.IsAlive ) {
				if(!string.IsNullOrEmpty(m_HitVFX)) {
					_PlayVFX( m_HitVFX, m_HitVFXDuration );
				}
				ReleaseMe();
			}
		}
	}
	
	private void _Explode()
	{
		if (m_ExplosionRadius != 0f)
		{
			// Widens the radius to the explosion radius for one final area damage call.
			m_Radius = m_ExplosionRadius;
			BattleHelper.DoProjectileDamage(this);
		}
		
		if (!string.IsNullOrEmpty(m_ExplodeVFX))
		{
			_PlayVFX(m_ExplodeVFX, m_ExplodeVFXDuration, true);
		}

		if (!string.IsNullOrEmpty(m_ExplodeSFX))
		{
			BattleHelper.PlaySFX(m_ExplodeSFX, m_Transform.position, null, m_Caster.PlayerType);
		}
		
		ReleaseMe();
	}
	
	protected void _PlayVFX(string strVFX, float fDuration, bool bForce = false)
	{
	    BattleHelper.PlayVFX(strVFX, fDuration, m_Transform.position, m_Transform.rotation, bForce);
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (IsLocalControl)
		{
			// A nonzero explosion radius turns a contact into area damage; otherwise only the
			// touched actor is hit, and the travel radius stays as it was.
			if (m_ExplosionRadius != 0f)
			{
				m_Radius = m_ExplosionRadius;
				BattleHelper.DoProjectileDamage(this);
			}
			else
			{
				Actor actor = (Actor)col.gameObject.GetComponent("Actor");
				if (actor != null)
				{
					BattleHelper.DoProjectileContactDamage(this, actor);
				}
			}
		}
		
		// Any trigger contact ends a non-penetrating projectile after its damage.
		if (!m_Penetrate)
		{
			_PlayVFX(m_HitVFX, m_HitVFXDuration);
			ReleaseMe();
		}
	}
}
