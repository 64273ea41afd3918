/*
 * Each LateUpdate, feeds a shadow material the sphere positions of the owning actor's pelvis and
 * feet. For NPCs in City or PVE levels, it also tilts the shadow to the ground slope. Start
 * expects the parent to be the shadowed object and the grandparent to hold the Actor and the
 * skeleton bones. Each sphere is packed as an xyz position with its radius in w, and the radius is
 * 0 while the actor's mesh is hidden. The slope comes from NavMesh samples at the actor, 0.75
 * units ahead or behind, and 0.75 units right or left; the two ground directions are then crossed.
 */
using UnityEngine;

public class ShadowPlane : MonoBehaviour
{
    private Transform m_Pelvis;    //骨骼盆根节点
    private Transform m_Foot1;     //骨骼左脚节点
    private Transform m_Foot2;     //骨骼右脚节点
    private Transform m_ObjTrans;  //ShadowPlane的父对象，即带着阴影的对象
    private Actor m_OwnerActor;     //带着阴影的对象的Actor组件
    private Vector4 m_PelvisPosR;
    private Vector4 m_Foot1PosR;
    private Vector4 m_Foot2PosR;
    public float m_PelvisSphereRadius = 1.0f;
    public float m_FootSphereRadius = 0.3f;  //脚部聚焦球半径
    private NavMeshHit m_hitSrc = new NavMeshHit();
    private NavMeshHit m_hitFront = new NavMeshHit();
    private NavMeshHit m_hitBack = new NavMeshHit();
    private NavMeshHit m_hitRight = new NavMeshHit();
    private NavMeshHit m_hitLeft = new NavMeshHit();
    private Renderer m_Renderer;

    void Start()
    {
        //初始化;
        m_ObjTrans = gameObject.transform.parent;
        m_OwnerActor = gameObject.transform.parent.parent.gameObject.GetComponent("Actor") as Actor;
        m_Renderer = renderer;
        //找到骨骼
        m_Pelvis = ActorHelper.FindChild(gameObject.transform.parent.parent, "Bip001 Pelvis");
        if (m_Pelvis == null)
        {
            // Falls back to the alternate pelvis bone name when the first is absent. The foot
            // bones have no such fallback.
            m_Pelvis = ActorHelper.FindChild(gameObject.transform.parent.parent, "Bip01 Pelvis");
        }

        m_Foot1 = ActorHelper.FindChild(gameObject.transform.parent.parent, "Bip001 L Foot");

        m_Foot2 = ActorHelper.FindChild(gameObject.transform.parent.parent, "Bip001 R Foot");
    }

    void LateUpdate()
    {
        if (m_Pelvis != null)
        {
            m_PelvisPosR.x = m_Pelvis.transform.position.x;
            // Height comes from the parent object rather than the pelvis, so the sphere sits 0.5
            // above that object whatever the pelvis height.
            m_PelvisPosR.y = m_ObjTrans.position.y + 0.5f;
            m_PelvisPosR.z = m_Pelvis.transform.position.z;
            m_PelvisPosR.w = m_OwnerActor.MeshHided ? 0.0f : m_PelvisSphereRadius;
            m_Renderer.material.SetVector("_PelvisAOSphere", m_PelvisPosR);
        }
        else
        {
            // Without a pelvis bone, the sphere is centred on the parent object, with the actor's
            // configured radius, or 0.75 when there is no actor.
            m_PelvisPosR.x = m_ObjTrans.position.x;
            m_PelvisPosR.y = m_ObjTrans.position.y + 0.5f;
            m_PelvisPosR.z = m_ObjTrans.position.z;
            if (m_OwnerActor != null)
            {
                m_PelvisPosR.w = m_OwnerActor.ActorCfg.Radius;
            }
            else
            {
                m_PelvisPosR.w = 0.75f;
            }
            m_Renderer.material.SetVector("_PelvisAOSphere", m_PelvisPosR);
        }

        if (m_Foot1 != null)
        {
            m_Foot1PosR.x = m_Foot1.transform.position.x;
            m_Foot1PosR.y = m_Foot1.transform.position.y;
            m_Foot1PosR.z = m_Foot1.transform.position.z;
            m_Foot1PosR.w = m_OwnerActor.MeshHided ? 0.0f : m_FootSphereRadius;
            m_Renderer.material.SetVector("_Foot1AOSphere", m_Foot1PosR);
        }

        if (m_Foot2 != null)
        {
            m_Foot2PosR.x = m_Foot2.transform.position.x;
            m_Foot2PosR.y = m_Foot2.transform.position.y;
            m_Foot2PosR.z = m_Foot2.transform.position.z;
            m_Foot2PosR.w = m_OwnerActor.MeshHided ? 0.0f : m_FootSphereRadius;
            m_Renderer.material.SetVector("_Foot2AOSphere", m_Foot2PosR);
        }

        //保持场景NPC的影子方向和NPC的法线垂直
        if (m_OwnerActor != null && m_OwnerActor.IsInitialized && m_OwnerActor.ActorType == EActorType.Npc)
        {
            // 6.3x 战场上特殊怪物normal矫正问题放在这里处理
            if (GameInfo.Instance().LevelType == ELevelType.City ||
                GameInfo.Instance().LevelType == ELevelType.PVE)
            {
                Vector3 tSrcPoint = m_OwnerActor.Position;
                tSrcPoint.y += 0.05f;

                // 三个射线检测点分别是npc所在点，npc前方0.75米点，npc后方0.75米点
                Vector3 tFrontPoint = tSrcPoint + m_OwnerActor.Transform.forward * 0.75f;
                Vector3 tBackPoint = tSrcPoint - m_OwnerActor.Transform.forward * 0.75f;

                // 三个射线检测点分别是npc所在点，npc右方0.75米点，npc左方0.75米点
                Vector3 tRightPoint = tSrcPoint + m_OwnerActor.Transform.right * 0.75f;
                Vector3 tLeftPoint = tSrcPoint - m_OwnerActor.Transform.right * 0.75f;

                // Each sample snaps a point to the nearest NavMesh position within 0.5 units over
                // all areas (mask -1). A failed sample leaves the point unchanged.
                if (NavMesh.SamplePosition(tSrcPoint, out m_hitSrc, 0.5f, -1))
                {
                    tSrcPoint = m_hitSrc.position;
                }

                bool bForwardOrBack = true;	// forward-true, back-false
                // The front sample is preferred and the back sample is tried only if it fails. If
                // both fail, the unsnapped front point is kept.
                if (NavMesh.SamplePosition(tFrontPoint, out m_hitFront, 0.5f, -1))
                {
                    tFrontPoint = m_hitFront.position;
                }
                else if (NavMesh.SamplePosition(tBackPoint, out m_hitBack, 0.5f, -1))
                {
                    tBackPoint = m_hitBack.position;
                    bForwardOrBack = false;
                }

                bool bRightOrLeft = true;	// right-true, left-false
                if (NavMesh.SamplePosition(tRightPoint, out m_hitRight, 0.5f, -1))
                {
                    tRightPoint = m_hitRight.position;
                }
                else if (NavMesh.SamplePosition(tLeftPoint, out m_hitLeft, 0.5f, -1))
                {
                    tLeftPoint = m_hitLeft.position;
                    bRightOrLeft = false;
                }

                Vector3 tRightVec;
                if (bRightOrLeft)
                {
                    tRightVec = tRightPoint - tSrcPoint;
                }
                else
                {
                    // Reversing the subtraction for the left point keeps tRightVec pointing to the
                    // actor's right. For example, a left point at x=-0.75 and a source at 0 give
                    // +0.75.
                    tRightVec = tSrcPoint - tLeftPoint;
                }

                Vector3 tForwardVec;
                if (bForwardOrBack)
                {
                    tForwardVec = tFrontPoint - tSrcPoint;
                }
                else
                {
                    tForwardVec = tSrcPoint - tBackPoint;
                }

                tRightVec.Normalize();
                tForwardVec.Normalize();

                // Crossing forward with right gives the ground normal: forward (0,0,1) crossed
                // with right (1,0,0) is (0,1,0), which is up on flat ground.
                Vector3 result = Vector3.Cross(tForwardVec, tRightVec);
                // A zero result, as from parallel or zero-length vectors, leaves the previous
                // rotation and normal in place.
                if (result != Vector3.zero)
                {
                    // Rotates the parent object so its up axis matches the normal, and stores the
                    // normal on the actor.
                    m_ObjTrans.rotation = Quaternion.FromToRotation(Vector3.up, result);
                    m_OwnerActor.Normal = result;
                }
            }
        }
    }
}
