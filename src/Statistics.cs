/*
 * Debug overlay component. When ShowDebugText is on, it averages the frame rate over
 * updateInterval seconds. If Show_Stats is also set, it draws CommDebugText and a connection
 * status line from MComm in the top-left corner. Static properties let other code set the debug
 * strings, and Instance returns the component last registered in Awake.
 */
using UnityEngine;

public class Statistics : MonoBehaviour
{
    public bool Show_FPS = true;
    public bool Show_Stats = false;
    public bool Show_Tris = true;
    public bool Show_Verts = true;
    public bool Show_Resolution = false;
    public float updateInterval = 0.5f;

    public static int verts;
    public static int tris;
    private float accum = 0f;
    private int frames = 0;
    private float timeleft;
    public float fps;

    private static bool isShowDebugTxt = false;
    public static bool ShowDebugText
    {
        get { return isShowDebugTxt; }
        set { isShowDebugTxt = value; }
    }

    private static string s_commDebugText = "to be inited...";
    public static string CommDebugText
    {
        get { return s_commDebugText; }
        set { s_commDebugText = value; }
    }

    private static string s_DebugText1 = "to be inited...";
    public static string DebugText1
    {
        get { return s_DebugText1; }
        set { s_DebugText1 = value;	}
    }

    private static string s_DebugText2 = "to be inited...";
    public static string DebugText2
    {
        get { return s_DebugText2; }
        set { s_DebugText2 = value;	}
    }

    private static string s_NetStatusDesc = "net status unknown";
    public static string NetStatusDesc
    {
        get { return s_NetStatusDesc; }
        set { s_NetStatusDesc = value; }
    }

    private static Statistics m_instance = null;
    public static Statistics Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
    }


    // Use this for initialization
    void Start()
    {
        timeleft = updateInterval;
    }

    // Update is called once per frame
    void Update()
    {
        // While debug text is off, fps stops updating and the interval counters keep their values.
        if (!isShowDebugTxt)
        {
            return;
        }

        timeleft -= Time.deltaTime;
        // Adds the instantaneous rate scaled by timeScale. For example, 0.02 s frames at timeScale
        // 1 add 50 each, so fps averages to 50.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - compute fps and start new interval
        if (timeleft <= 0.0)
        {
            // fps is the mean of the per-frame rates, not the frame count divided by elapsed time.
            fps = (accum / frames);
            string format = string.Format("{0:F2} FPS", fps);
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
            GetObjectStats();
        }
    }

    void OnGUI()
    {
        if( isShowDebugTxt &&  Show_Stats)
        {
            ShowStatistics();
        }
    }

    void ShowStatistics()
    {
        GUILayout.BeginArea(new Rect(0, 0, 299, 400));
        if (isShowDebugTxt)
        {
            uint uPingTime = 999;
            uint iReconnInv = 0;
            // GetConnStatus fills the ping and reconnect values by ref. The 999 and 0 shown are
            // their starting values.
            MComm.EConnStatus retStatus = MComm.CommIns.GetConnStatus(ref uPingTime, ref iReconnInv);
            DebugText1 = string.Format("Status:{0}, ping:{1}, ReConnect:{2}", retStatus, uPingTime, iReconnInv);
            GUILayout.Label(CommDebugText);
            GUILayout.Label(DebugText1);

        }
        GUILayout.EndArea();
    }

    void GetObjectStats()
    {
        verts = 0;
        tris = 0;
        GameObject[] go = FindObjectsOfType(typeof(GameObject)) as GameObject[];
        foreach (GameObject obj in go)
        {
        }
    }

    void GetObjectStats(GameObject obj)
    {
        // Collects the MeshFilters on obj and its active children.
        Component[] filters = obj.GetComponentsInChildren<MeshFilter>();
        {
            foreach (MeshFilter f in filters)
            {
                if (f != null && f.sharedMesh != null && f.sharedMesh.isReadable)
                {
                    // Counts only readable meshes. triangles holds three indices per triangle, so
                    // 36 indices add 12.
                    tris += f.sharedMesh.triangles.Length/3;
                    verts += f.sharedMesh.vertexCount;
                }
            }
        }
    }
}
