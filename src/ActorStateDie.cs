/*
 * Runs an actor's death. Entry picks a death animation, turns off navigation and input for dead
 * monsters and pets, hides child effects named vfx, plays death effects, sound or voice, leaves
 * the summoner's list and kills the first pet owned by a dying player. Visible enemy monsters
 * switch to a dissolve shader after DeathTime. Update then drives the dissolve and removes
 * monsters, cloned remote players and pets once their timers run out. m_fStateElapsed is the
 * shared clock, and setting it to -1 stops it and marks that removal has run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using Games.GlobeDefine;
using System.Collections.Generic;

public class DieParam
{
    public bool bHitBackDie;
    /// <summary>
    /// When set, OnEnter plays no death animation of its own.
    /// </summary>
    public bool bHitFlyDie;
}

public class ActorStateDie : ActorStateBase
{
    private float m_fStateElapsed;
    private bool m_bTimeScaleChanged;
    /// <summary>
    /// Materials switched to the dissolve shader; Update writes _DisintegrateAmount to each one.
    /// </summary>
    private List<Material> m_Materials = new List<Material>();
    /// <summary>
    /// Filled on the first call to FindRendererInChild and returned as-is by later calls.
    /// </summary>
    private List<SkinnedMeshRenderer> m_listRenderer = new List<SkinnedMeshRenderer>();
    /// <summary>
    /// Keeps the HUD removal during the dissolve to once per death.
    /// </summary>
    private bool m_bHUDRemoved;

    public ActorStateDie(Actor owner) : base(owner)
    {

    }

    #region 死亡消融
    /// <summary>
    /// Shared by all instances and loaded on first use.
    /// </summary>
    static Texture ms_NoiseTex = null;
    #endregion

    public override EActorState GetActorState()
    {
        return EActorState.Die;
    }

    public override bool CanChangeToState(EActorState eState, object param)
    {
        base.CanChangeToState(eState, param);

        // Only Born or Relife, or SimpleAnim in PVP levels, may replace Die; every other request
        // is refused, so the actor stays in Die until one of those is asked for.
        if (eState == EActorState.Born || eState == EActorState.Relife)
        {
            m_eFromState = eState;
            return true;
        }
        else if (eState == EActorState.SimpleAnim && GameInfo.Instance().LevelType == ELevelType.PVP)
        {
            m_eFromState = eState;
            return true;
        }

        return false;
    }

    private void _PlayRandDieAnim() 
    { 
        // Rolls 0 to 2, because the integer Range excludes its upper bound. An index past the
        // configured list, or an empty name, falls back to clip 0; for example, two clips and a
        // roll of 2 play clip 0.
        int index = UnityEngine.Random.Range(0, 3);
        if (index >= m_ActorCfg.DieAnim.Length || string.IsNullOrEmpty(m_ActorCfg.DieAnim[index]))
        {
            index = 0;
        }
        m_AnimProxy.PlayAnimation(m_ActorCfg.DieAnim[index], false, 0.3f);
    }

    public override void OnEnter(object param)
    {
        DieParam dieparam = param as DieParam;
        if (dieparam != null)
        {
            // Hit-fly deaths keep whatever animation is already playing.
            if (dieparam.bHitFlyDie) { }
            else
            {
                // 随机播放死亡动作
                _PlayRandDieAnim();
            }
        }
        else
        {
            // 随机播放死亡动作
            _PlayRandDieAnim();
        }


        // A Monster whose player type is Local or Remote is treated as the player's own pet, and
        // it skips the dissolve and removal paths below.
        bool bIsMyPet = false; 
        if (m_OwnerActor.ActorType == EActorType.Monster)
        {
            if (m_OwnerActor.PlayerType == EPlayerType.Local || m_OwnerActor.PlayerType == EPlayerType.Remote)
                bIsMyPet = true;
        }
        
        if (m_OwnerActor.ActorType == EActorType.Monster ||
            m_OwnerActor.ActorType == EActorType.Pet ||
            (m_OwnerActor.PlayerType == EPlayerType.AIRemote && bIsMyPet == false))
        {
            // This cleanup runs only if the actor's alive flag is already off.
            if (!m_OwnerActor.IsAlive)
            {
                NavMeshAgent pAgent = m_OwnerActor.GetComponent("NavMeshAgent") as NavMeshAgent;
                if (pAgent != null)
                {
                    pAgent.enabled = false;
                }
                ActorHelper.RemoveShadow(m_OwnerActor.Transform);
                m_OwnerActor.SetInputPaused(true);
            }
        }

        // remove ride effect
        if (m_OwnerActor.Transform != null)
        {
            // Matches the name that ActorStateBorn gives its spawn effect, so a spawn effect
            // parented to the actor is hidden here.
            for (int i = 0; i < m_OwnerActor.Transform.childCount; ++i)
            {
                Transform child = m_OwnerActor.Transform.GetChild(i);
                //隐藏vfx 不能删掉 因为摔死的动作 会 就移除actor
                if (child.name == "vfx")
                {
                    child.gameObject.SetActive(false);
                }
            }
        }


        // The boss death effect plays only in PVE with the battle HUD shown.
        if ((GameStatePlay.Instance() != null) && (GameStatePlay.Instance().GetLevelType() == ELevelType.PVE) &&
            m_OwnerActor.ActorType == EActorType.Monster &&
            (m_OwnerActor as Monster).MonsterType == EMonsterType.Boss &&
             ComponentSingleton<BattleHUDUI>.Ins.IsShowAndActive())
        {
            //启动一个特效  目前是方法内写死的
            ComponentSingleton<BattleHUDUI>.Ins.AtachBossDieVFX(Camera.main, m_OwnerActor.transform);
        }

        if (!string.IsNullOrEmpty(m_OwnerActor.ActorCfg.DeadEffect))
        {
            VFX vfx = BattleHelper.PlayVFX(m_OwnerActor.ActorCfg.DeadEffect, 5f, m_OwnerActor.Position, m_OwnerActor.Rotation);
            if (vfx != null)
            {
                // Parented to the actor, so it follows the body.
                vfx.Transform.parent = m_OwnerActor.Transform;
            }
        }

        if (!string.IsNullOrEmpty(m_OwnerActor.ActorCfg.DieSFX))
        {
            if (m_OwnerActor.ActorType == EActorType.Pet)
            {
                // For pets, the death sound plays only if the pet is the local player's own; every
                // other actor type always plays it.
                if (Helper.IsMyPet(m_OwnerActor.ID))
                {
                    BattleHelper.PlaySFX(m_OwnerActor.ActorCfg.DieSFX, m_OwnerActor.Position, null, m_OwnerActor.PlayerType);
                }
            }
            else
            {
                BattleHelper.PlaySFX(m_OwnerActor.ActorCfg.DieSFX, m_OwnerActor.Position, null, m_OwnerActor.PlayerType);
            }
        }

        if (m_OwnerActor.ActorType == EActorType.Player && m_OwnerActor.PlayerType == EPlayerType.Local)
        {
            // Picks one of the two death voice lines with equal chance.
            int nSameSex = UnityEngine.Random.Range(0, 2);
            if (nSameSex == 0)
            {
                BattleHelper.PlayVoice((m_OwnerActor as LocalPlayer).JobCfg.VoiceDie1);
            }
            else
            {
                BattleHelper.PlayVoice((m_OwnerActor as LocalPlayer).JobCfg.VoiceDie2);
            }
            ComponentSingleton<BattleHUDUI>.Ins.RemovePVPIndicator(m_OwnerActor.ID);
        }
        else if (m_OwnerActor.ActorType == EActorType.Monster && !bIsMyPet)
        {
            Monster mon = m_OwnerActor as Monster;//不能为null
            // Visible monsters dissolve after DeathTime; hidden ones are removed after a flat 2
            // seconds.
            if (mon.IsVisible())
            {
                m_OwnerActor.StartCoroutine(_ChangeMonsterDieShader(m_ActorCfg.DeathTime));

            }
            else
            {
                m_OwnerActor.StartCoroutine(_DelayRemoveMonsterOwner(2));
            }
            Reactor[] reactors = m_OwnerActor.GetComponents<Reactor>();
            for (int i = 0; i < reactors.Length; ++i)
            {
                reactors[i].Stop();
            }
        }

        // The clock restarts here; Update measures DeathTime and DeathEffectTime from this point.
        m_fStateElapsed = 0;

        if (m_OwnerActor.SummonBy != null)
        {
            m_OwnerActor.SummonBy.SummonedActor.Remove(m_OwnerActor);
        }

        //玩家死亡 可能存在 宠物 也要随之死亡
        if (m_OwnerActor.ActorType == EActorType.Player)
        {
            foreach (Pet petIns in ActorManager.Instance().Pets.Values)
            {
                if (petIns.Master == m_OwnerActor)
                {
                    if (petIns != null)
                    {
                        // The pet's HP is taken to zero either directly or through the synced
                        // path, depending on server control, before the pet is sent to Die.
                        if (GameInfo.Instance().IsServerControl != true )
                        {
                            petIns.SubtractHP(null, petIns.ActorData.HP);
                        }
                        else
                        {
                            petIns.SubtractHPSync(null, petIns.ActorData.HP);
                        }
                       
                        GamePlayEvent.Instance().ActorDead(petIns);
                        petIns.ChangeState(EActorState.Die);
                    }
                    // Stops after the first pet owned by this player.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// After the delay, removes the monster's spawner entry and then the monster; used for monsters
    /// not visible at death.
    /// </summary>
    private IEnumerator _DelayRemoveMonsterOwner(float fDelay)
    {
        yield return new WaitForSeconds(fDelay);

        Monster mon = m_OwnerActor as Monster;
        if (mon.Spawner != null)
        {
            TManager<MonsterSpawner, Monster>.Instance().Remove(mon.Spawner);
        }
        ActorManager.Instance().RemoveMonster(m_OwnerActor.ID);
    }

    #region //死亡消融
    /// <summary>
    /// After the delay, swaps each material that has a _BRDFTex property to the dissolve shader
    /// with the shared noise texture. Before any swap, the first material's shader name is stored
    /// on the monster if none is stored yet.
    /// </summary>
    private IEnumerator _ChangeMonsterDieShader(float fDelay)
    {
        yield return new WaitForSeconds(fDelay);
        if (ms_NoiseTex == null)
        {
            ms_NoiseTex = PrefabCache.Instance().LoadPrefab("texture/Noise", E_LOADASSET_TYPE.UNKNOW) as Texture;
        }
        Monster mon = m_OwnerActor as Monster;

        List<SkinnedMeshRenderer> arrRenderer = FindRendererInChild(m_OwnerActor.Transform);

        m_Materials.Clear();
        for (int i = 0; i < arrRenderer.Count; ++i)
        {
            SkinnedMeshRenderer renderer = arrRenderer[i];
            // Unity's renderer.materials hands back per-renderer instances, so the shader swap
            // affects only this actor.
            for (int j = 0; j < renderer.materials.Length; ++j)
            {
                Material m = renderer.materials[j];
                if (mon && string.IsNullOrEmpty(mon.ShaderName))
                {
                    mon.ShaderName = m.shader.name;
                }
                if (m.HasProperty("_BRDFTex"))
                {
                    m.shader = Shader.Find("MU/Monster Dead");
                    m.SetTexture("_NoiseTex", ms_NoiseTex);
                    m_Materials.Add(m);
                }
            }
        }
    }
    #endregion

    // 寻找子件中的渲染者
    public List<SkinnedMeshRenderer> FindRendererInChild(Transform t) 
    {
        // 获得物体渲染器
        if (m_listRenderer.Count == 0)
        {
            // Only direct children are searched, not deeper descendants, and only while the cache
            // is empty.
            for (int i = 0; i < t.childCount; ++i)
            {
                Transform temp = t.GetChild(i);
                SkinnedMeshRenderer smr = (temp.gameObject.GetComponent(typeof(SkinnedMeshRenderer))) as SkinnedMeshRenderer;

                if (smr)
                {
                    m_listRenderer.Add(smr);
                }
            }
        }
        return m_listRenderer;
    }

    public override void Update()
    {
        // Once the clock is set to -1 it no longer advances, and the timed checks below then see
        // -1.
        if (m_fStateElapsed >= 0)
        {
            m_fStateElapsed += m_OwnerActor.DeltaTime;
        }

        bool bIsMyPet = false;
        if (m_OwnerActor.ActorType == EActorType.Monster)
        {
            if (m_OwnerActor.PlayerType == EPlayerType.Local || m_OwnerActor.PlayerType == EPlayerType.Remote)
                bIsMyPet = true;
        }

        if (m_OwnerActor.ActorType == EActorType.Monster ||
            m_OwnerActor.PlayerType == EPlayerType.AIRemote)
        {
            // Once DeathTime plus DeathEffectTime has passed, an enemy monster is removed along
            // with its HUD and spawner entry. An AIRemote clone that has a master is removed as a
            // remote player.
            if (m_fStateElapsed > m_ActorCfg.DeathTime + m_ActorCfg.DeathEffectTime)
            {
                if (m_OwnerActor.ActorType == EActorType.Monster && bIsMyPet == false)
                {
                    GUIGlobalEvent.Instance().DeleteBattleHUD(m_OwnerActor.ID, m_OwnerActor.HeadTransform);
                    Monster mon = m_OwnerActor as Monster;
                    if (mon.Spawner != null)
                    {
                        TManager<MonsterSpawner, Monster>.Instance().Remove(mon.Spawner);
                    }
                    ActorManager.Instance().RemoveMonster(m_OwnerActor.ID);
                    m_fStateElapsed = -1;
                }
                else if (m_OwnerActor.PlayerType == EPlayerType.AIRemote && m_OwnerActor.CloneMaster != null)
                {
                    GUIGlobalEvent.Instance().DeleteBattleHUD(m_OwnerActor.ID, m_OwnerActor.HeadTransform);
                    ActorManager.Instance().RemoveRemotePlayer(m_OwnerActor.ID);
                    m_fStateElapsed = -1;
                }
            }
            else if (m_fStateElapsed > m_ActorCfg.DeathTime && m_OwnerActor.ActorType == EActorType.Monster && bIsMyPet == false)
            {
                // 怪物死亡消融
                if (m_ActorCfg.DeathEffectTime == 0)
                {
                    // A zero effect time is raised to 0.001, so the division below has a nonzero
                    // divisor; this changes the config object itself.
                    m_ActorCfg.DeathEffectTime = 0.001f;
                }
                for (int i = 0; i < m_Materials.Count; i++)
                {
                    // The dissolve amount climbs from 0 to 1 over DeathEffectTime; for example, a
                    // DeathTime of 2 and an effect time of 1.5 give 0.5 at 2.75 seconds.
                    m_Materials[i].SetFloat("_DisintegrateAmount", (m_fStateElapsed - m_ActorCfg.DeathTime) / m_ActorCfg.DeathEffectTime);
                }
                if (!m_bHUDRemoved)
                {
                    GUIGlobalEvent.Instance().DeleteBattleHUD(m_OwnerActor.ID, m_OwnerActor.HeadTransform);
                    m_bHUDRemoved = true;
                }
            }
        }
        if(m_OwnerActor.ActorType == EActorType.Pet)
        {
            //宠物死亡时间还做了一次更新
            if (m_fStateElapsed > m_ActorCfg.DeathTime)
            {
                // Pets wait only DeathTime, and the local player's own pet also hides its head
                // info. In PetSoul levels the clock stops but the pet is not removed.
                Pet pet = ActorManager.Instance().GetPet(m_OwnerActor.ID);
                bool IsMyPet = (pet !=null) && (pet.Master == ActorManager.Instance().LocalPlayer);
                if (IsMyPet)
                {
                    Logger.Log("---------------宠物死亡");
                    GUIGlobalEvent.Instance().SetBattlePetHeadInfoState(false);
                }
                m_fStateElapsed = -1;
                if(GameInfo.Instance().LevelType  != ELevelType.PetSoul )
                {
                    ActorManager.Instance().RemovePet(m_OwnerActor.ID, true);
                    // The death notice goes out only for the local player's pet, only when the pet
                    // itself is not Local-typed and only when play is not server-controlled.
                    if (IsMyPet && (m_OwnerActor.PlayerType !=EPlayerType.Local)&&(GameInfo.Instance().IsServerControl!= true))
                    {
                        GUIGlobalEventHandler.Instance().NoticePetDead();
                    }
                }
                    
            }
        }
    }

    public override void OnExit()
    {
        // Clears the per-death clock and flags, so a later death starts fresh.
        m_fStateElapsed = 0;
        m_bTimeScaleChanged = false;
        m_bHUDRemoved = false;
    }
}
