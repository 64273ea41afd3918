/*
 * Drives a layered boss HP bar: the maximum HP is split into segments of MAXHPPER, each drawn in a
 * cycling color over the next segment's color, with a fixed end color for the bottom one.
 * RefreshHP turns one HP change into one or more queued HPData steps, each covering at most one
 * segment of damage. The HPUpdate coroutine runs while the component is enabled and dequeues these
 * steps. For each step it sets the colors, segment count and percentage, calls RefreshHpSlider,
 * and pauses sliderDur between steps of the same boss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossSpecialHP : NormalSpecialHP
{
    public UISlider m_sliderShadow;
    public UISprite m_HPForeceShadow;
    public UISprite m_HPForce;
    public UISprite m_HPBG;
    public UILabel m_hpCount;

    private Color HPEndColor = GUIHelper.MakeColor(134,30,10);
    private Color[] HPColors;

    private bool activeAgain = true;
    private int HPCOLORCOUNT;
    private Queue<HPData> m_queue = new Queue<HPData>();

    public UILabel m_persent;

    /// <summary>
    /// One queued display step. curHp/maxHp place the slider inside the current segment, curCount
    /// is the segment count shown, curValue is the overall fraction, and last marks the bottom
    /// segment.
    /// </summary>
    class HPData
    {
        public int curHp;

        public int lastHp;

        public int maxHp;

        public uint uid;

        public string mName;

        public int mLevel;

        public Color curColor;
        public Color nextColor;

        public bool last;

        public float curCount;
        public float curValue;
    }

    int MAXHPPER = 10000;

    void Awake()
    {
        HPColors = new Color[] { 
            GUIHelper.MakeColor(140, 95, 193), 
            GUIHelper.MakeColor(97, 181, 196),  
            GUIHelper.MakeColor(52, 63, 170) };
        HPCOLORCOUNT = HPColors.Length;
    }



    private int allCount;

    private float tempAllCount;

    private bool initHp;

    private int lastCurHp;

    private string lastName = string.Empty;

    protected float sliderShadowDur = 0.6f;




    public void RefreshHP(uint uid, int lastHP, int curHP, int maxHP, string name, int level, EMonsterType monsterType)
    {

        // Segment size grows with total HP and never exceeds it. For example, maxHP 2,000,000
        // gives 500,000 per segment (4 segments), and maxHP 3,000 gives a single segment of 3,000.
        if (maxHP >= 5000000)
        {
            MAXHPPER = 1000000;
        }
        else if (maxHP >= 1000000)
        {
            MAXHPPER = 500000;
        }
        else if (maxHP >= 500000)
        {
            MAXHPPER = 100000;
        }
        else if (maxHP >= 100000)
        {
            MAXHPPER = 50000;
        }
        else
        {
            MAXHPPER = 10000;
        }
        if (maxHP < MAXHPPER)
        {
            MAXHPPER = maxHP;
        }

        if (curHP <= 0)
        {
            GUIHelper.ShowActive(transform, false);
        }


        // A different uid means a new boss: pending steps and the running slider tween are
        // dropped, and allCount is recomputed (4 in the 2,000,000 example).
        if (uid != m_uid)
        {
            initHp = true;
            m_queue.Clear();
            if (mTweenSlider != null)
            {
                mTweenSlider.enabled = false;
            }

            tempAllCount = (float)maxHP / MAXHPPER;
            allCount = Mathf.CeilToInt(tempAllCount);
        }
        else
        {
            initHp = false;
        }


        int tempCurHp = curHP;
       lastCurHp = lastHP;
        // tempLastHp is the damage still to show. tempCount is how many segments it spans, at
        // least 1, so a heal or an unchanged HP still queues one step.
        int tempLastHp = lastCurHp - curHP;
		int tempCount =1;

        if (tempLastHp > 0)
        {
            tempCount = Mathf.CeilToInt((float)tempLastHp / MAXHPPER);
        }
		
        for (int i = 0; i < tempCount; i++, tempLastHp -= MAXHPPER)
        {
            if (tempLastHp < 0)
            {
                tempLastHp = 0;
            }
            // Each step moves down by at most one segment: while a full segment of damage remains,
            // the target is lastCurHp minus MAXHPPER, otherwise it is curHP. With 500,000 per
            // segment, lastHP 1,200,000 and curHP 300,000, the damage is 900,000, giving two steps
            // with targets 700,000 and then 300,000.
            int lastCur = tempLastHp >= MAXHPPER ? lastCurHp - MAXHPPER : curHP;

            HPData data = new HPData();

            float tempCurCountHp = (float)(curHP) / MAXHPPER;

            data.curCount =  tempCurCountHp;
			
            float tempCurValue = (float)lastCur / maxHP;

            data.curValue = tempCurValue < 0 ? 0.01f : tempCurValue;

            data.uid = uid;
            data.mName = name;
            data.mLevel = level;
            // tempCount2 is the 1-based segment the step works in (its target for a new boss); in
            // the example, 1,200,000 / 500,000 = 2.4 gives segment 3.
            float tempFloatCount = (initHp ? lastCur :lastCurHp) / (float)MAXHPPER;
            int tempCount2 = Mathf.CeilToInt(tempFloatCount);

            if (tempCount2 == 1)
            {
                data.lastHp = MAXHPPER - lastCurHp;
                data.curHp = lastCur;
                data.maxHp = MAXHPPER;
                data.last = true;
                m_queue.Enqueue(data);
                lastCurHp = lastCur;
                continue;

            }
            // HP left in the starting segment. In the example's first step, 1,200,000 % 500,000 =
            // 200,000, the step's damage is clamped to 200,000, and curVala comes out as 0.
            data.lastHp = lastCurHp % MAXHPPER;

            // 将当前进度刚刚好是 MAXHPPER 的倍数 的修正
            if (data.lastHp == 0)
            {
                data.lastHp = MAXHPPER;
            }

            int cur_deltaHp = tempLastHp > MAXHPPER ? MAXHPPER : tempLastHp;
            //避免 lastHp 比 cur_deltaHp 小 ， 不然会变成血条长度为负数
            if (cur_deltaHp > data.lastHp)
            {
                cur_deltaHp = data.lastHp;
            }

            int curVala = data.lastHp - cur_deltaHp;

            float tempCurCount2 = (float)curVala / MAXHPPER;
            if (tempCurCount2 == 0 && tempCurHp != 0)
            {
                if (lastCurHp == curHP || lastCurHp == 0)
                {
                    tempCurCount2 = 1;
                }
                else
                {
                    tempCurCount2 = 0;
                }
            }
            // Colors cycle from the top segment down: with allCount 4, segment 4 uses index 0,
            // segment 3 index 1 and segment 2 index 2. The result is clamped because C# % keeps
            // the sign of a negative operand.
            int idx = (allCount - tempCount2) % HPCOLORCOUNT;

			if (idx < 0)
			{
				idx = 0;
			}
			else if (idx >= HPCOLORCOUNT)
			{
				idx = HPCOLORCOUNT - 1;
			}
			
            //血条的最后一个颜色用的都是指定的颜色，不调用 奇偶数 颜色

            if(lastCur - MAXHPPER <= MAXHPPER && tempCount2 == 2)
            {
                data.curColor = HPColors[idx];
                data.nextColor = HPEndColor;
            }
            else
            {
                data.curColor = HPColors[idx];
                int nextIndex = idx + 1;
                if (nextIndex >= HPCOLORCOUNT)
                {
                    nextIndex = 0;
                }
                data.nextColor = HPColors[nextIndex];
            }


            data.curHp = curVala;
            data.maxHp = MAXHPPER;
            data.last = false;
            m_queue.Enqueue(data);
         
            // The next step starts where this one ended.
            lastCurHp = lastCur;
        }
    }


    IEnumerator HPUpdate()
    {
        while (true)
        {
            while (m_queue.Count > 0)
            {
                var temp = m_queue.Dequeue();
                // Checked before RefreshHpSlider adopts a new uid, so the first step for a new
                // boss never waits.
                bool wait = temp.uid == m_uid;

                if (!temp.last)
                {
                    m_HPBG.enabled = true;
                    //颜色索引
                    m_HPForce.color = temp.curColor;
                    m_HPForeceShadow.color = new Color(temp.curColor.r,temp.curColor.g,temp.curColor.b,0.5f);
                    m_HPBG.color = temp.nextColor;
                }
                else
                {
                    m_HPBG.enabled = false;
                    m_HPForce.color = HPEndColor;
                    m_HPForeceShadow.color = HPEndColor;
                    m_HPForeceShadow.color = new Color(HPEndColor.r, HPEndColor.g, HPEndColor.b,0.5f);
                }


                //此处的浮动应该是较小的偏差，目前采用向上取多的处理方式。

                m_hpCount.text = "x" + (Mathf.CeilToInt(temp.curCount));

				if (m_persent != null)
				{
					m_persent.text = string.Format("{0:N2}%", temp.curValue * 100);
				}

                // A slider drained to 0 by the previous segment is refilled to 1, so the next
                // segment's tween starts from a full bar.
                if (m_hp_slider.value == 0)
                {
                    m_hp_slider.value = 1;
                }
                if (m_sliderShadow.value == 0)
                {
                    m_sliderShadow.value = 1;
                }

                RefreshHpSlider(temp.uid, temp.lastHp, temp.curHp, temp.maxHp, temp.mName, temp.mLevel);

                // The pause lets this step's slider tween play before the next step. It is skipped
                // for the first step after OnEnable.
                if (wait && !activeAgain)
                {
                    yield return new WaitForSeconds(sliderDur);
                }
                activeAgain = false;
            }
            yield return null;
        }
    }

    protected override void RefreshHpSlider(uint uid, int lastHP, int curHP, int maxHP, string name, int level)
    {
        float value = (float)curHP / maxHP;

        value = value < 0 ? 0.01f : value;
        int dbValue = lastHP - curHP;
        // Name and level labels change only when the name differs; a level above 0 shows the level
        // label, and a level of 0 shows m_skeleton instead.
        if (lastName != name)
        {
            lastName = name;
            m_name.text = name;
            m_level.enabled = level > 0;
            m_skeleton.enabled = level == 0;
            m_level.text = "Lv" + level.ToString();
        }

		// A new boss makes both sliders jump to the value. For the same boss a rise snaps, while a
		// drop tweens the main slider over sliderDur and the shadow over sliderShadowDur.
		if (m_uid != uid)
		{
			m_hp_slider.value = value;
			m_sliderShadow.value = value;
			m_uid = uid;
			if (dbValue > 0)
			{
				mTweenSlider = TweenSlider.Begin(m_hp_slider, sliderDur, value);
				TweenSlider.Begin(m_sliderShadow, sliderShadowDur, value);
			}
		}
		else
		{
			if (m_hp_slider.value < value)
			{
				m_hp_slider.value = value;
                m_sliderShadow.value = value;
			}
			else
			{
				mTweenSlider = TweenSlider.Begin(m_hp_slider, sliderDur, value);
                TweenSlider temp = TweenSlider.Begin(m_sliderShadow, sliderShadowDur, value);
                // If the shadow is already below the main slider, its tween takes the main tween's
                // start, so both begin from the same point.
                if(m_sliderShadow.value < m_hp_slider.value)
                {
                   temp.from = mTweenSlider.from;
                }
			}

		}
    }

    void OnDisable()
    {
        m_queue.Clear();
        // Started and stopped by name; Unity's StopCoroutine(string) only stops coroutines started
        // with the string form.
        StopCoroutine("HPUpdate");
    }

    void OnEnable()
    {
        activeAgain = true;
        StartCoroutine("HPUpdate");
    }

}
