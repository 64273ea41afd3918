/// <summary>
/// One step of a boss QTE: after StartTime the boss plays Anim at AnimSpeed (time scale) with VFX
/// on VFXBone for VFXTime seconds, and the player has QTETime seconds to make the Gesture at Bone;
/// Score is won on success, Punish lost on a miss. Steps follow each other by Index.
/// </summary>
public class QTEStep
{
    public int Index;
    public float StartTime;
    public float QTETime;
    public EGesture Gesture;
    public float Score;
    public float Punish;
    public string Anim;
    public float AnimSpeed;
    public string Bone;
    public string VFX;
    public string VFXBone;
    public float VFXTime;
}
