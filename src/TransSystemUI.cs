/*
 * Drives the transformation monster menu: a left summary of the equipped monster, a list of one
 * entry per configured monster index, and a detail panel whose slot 0 activates or stars up the
 * selected monster and whose slots 1 to 4 show its skills. Opening hooks the global
 * transform-result event, draws the summary, builds the list and selects an entry through
 * changeShowMonsterOnclick, which sets currentindex and redraws the skills and the detail panel.
 * Buttons send requests through GUIGlobalEventHandler.HandleSerTransOpRst; results return through
 * OnopTransInfo, which redraws only the parts affected by each operation type. currentindex is
 * shared by every drawing method, and list entries are looked up at monster index minus one.
 */
using System.Collections.Generic;
using UnityEngine;

public class TransSystemUI : UILogicBase<TransSystemUI>
{
	/// <summary>
	/// Fetched from uiCtrlObj on the first open and kept across reopenings; every drawing method
	/// dereferences it.
	/// </summary>
	private TransAccessor _accessor;

	/// <summary>
	/// 1-based monster index of the selected entry; 0 means nothing is selected yet.
	/// </summary>
	private int currentindex;
	
	/// <summary>
	/// List entries in the order initmonsterlist added them; OnopTransInfo, updateMonsterlist and
	/// initmonsterlist read entry (monster index - 1).
	/// </summary>
	private List<transmonsterinfo> transUIList = new List<transmonsterinfo>();

    /// <summary>
    /// Order matters: the accessor must be cached before the help button and drawing calls use it,
    /// and currentindex must be reset to 0 before initmonsterlist, which treats 0 as "no selection
    /// yet".
    /// </summary>
    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        if (_accessor==null)
        {
            _accessor = uiCtrlObj.GetComponent<TransAccessor>();
        }
		// Paired with the removal in DestroyMenuProc so results stop reaching this menu once it is
		// closed.
		GUIGlobalEvent.Instance().OnUITransOpRst += OnopTransInfo;
		currentindex = 0;
		GUIHelper.RegisterHelpButton(_accessor.HelpButtontf,HelpUI.HelpMenuType.TransSystem, 10, -10);
		initandUpdateUI();
    }


	protected override void DestroyMenuProc()
	{
		// Clearing the list lets the next open rebuild it from scratch instead of appending to
		// stale entries.
		base.DestroyMenuProc();
		GUIGlobalEvent.Instance().OnUITransOpRst -= OnopTransInfo;
		transUIList.Clear();
	}

	protected override GUIMenuConfig.E_UINameType MyMenuType
    {		
        get { return GUIMenuConfig.E_UINameType.MenuTransSystemUI; }
    }

	/// <summary>
	/// Handles a transform operation result; monsterindex is the 1-based index of the monster it
	/// concerns.
	/// </summary>
	void OnopTransInfo(int monsterindex,ETransOpType opType)
	{
		switch(opType)
		{
		case ETransOpType.ETransActive:
			// A newly activated monster changes its list entry, and the detail panel switches from
			// the inactive layout to the active one if it is the one shown.
			updateMonsterlist((uint)monsterindex);
			if (currentindex==monsterindex)
			{
				updateCurrMonsterInfo();
			}
			break;
		case ETransOpType.ETransEquip:
			// The equip case ignores monsterindex: it redraws the summary and every entry's equip
			// button, then moves the selection to whichever monster is now equipped.
			LeftEquipMonsterInfo();
			changeShowMonsterOnclick(transUIList[VariantManager.Instance().m_myPlayerTransInfo.equipedTransIndex-1].gameObject);
			break;
		case ETransOpType.ETransUpgradeSkill:
			if (currentindex==monsterindex)
			{
				// Skill upgrades matter only to the shown monster, because both skill texts and
				// level-up costs come from currentindex.
				showSkillsinfoToUI();
				updateCurrMonsterInfo();
			}
			break;
		case ETransOpType.ETransUpgradeStar:
			// A star-up changes the entry's stars and costs, and the left summary too if the
			// upgraded monster is the equipped one.
			updateMonsterlist((uint)monsterindex);
			updateCurrMonsterInfo();
			if (VariantManager.Instance().m_myPlayerTransInfo.equipedTransIndex==monsterindex)
			{
				LeftEquipMonsterInfo();
			}
				break;
		}
	}
	protected override bool NeedModal
    {
        get { return false; }
    }

	/// <summary>
	/// Turns on the first StarLevel toggles and turns off the rest; with 5 toggles and StarLevel 3,
	/// toggles 0 to 2 are on and 3 to 4 off, and 0 clears all.
	/// </summary>
	void setEquipStar(int StarLevel)
	{
		for (int i=0;i<_accessor.m_EquipMonsterStars.Length;i++)
		{
			if (i>=StarLevel)
			{
				_accessor.m_EquipMonsterStars[i].value=false;
			}
			else
			{
				_accessor.m_EquipMonsterStars[i].value = true;
			}
		}
	}


	/// <summary>
	/// The summary is drawn before the list exists, so its per-entry button loop does nothing here;
	/// each entry draws its own equip button when its monster index is assigned.
	/// </summary>
	void initandUpdateUI()
	{
		LeftEquipMonsterInfo();
		
		initmonsterlist();
	}
	
	/// <summary>
	/// Used both as the list-entry click handler and directly; go must carry a transmonsterinfo.
	/// Skills are drawn before the detail panel, both from the new currentindex.
	/// </summary>
	void changeShowMonsterOnclick(GameObject go)
	{
		var uiInfo = go.GetComponent<transmonsterinfo>();
		currentindex = uiInfo.m_MonsterIndex;

		showSkillsinfoToUI();
		
		updateCurrMonsterInfo();
		
		// Reparenting the highlight under the chosen entry and zeroing its local position makes it
		// sit on that entry.
		_accessor.HirghtLightTip.parent = go.transform;
		_accessor.HirghtLightTip.localPosition = Vector3.zero;
	}
	
	/// <summary>
	/// Creates one table row per transTgtInfos slot whose star-1 config exists, using slot i as
	/// monster index i + 1, then selects an entry.
	/// </summary>
	void initmonsterlist()
	{
		for(int i =0;i<VariantManager.Instance().m_myPlayerTransInfo.transTgtInfos.Length;i++ )
		{
			var mcfg = TransConfigManager.Intance().getTransMonsterinfoCfg(i+1,1);
			if (mcfg != null)
			{
				var trans1 = _accessor.m_monsterListTable.Add(string.Empty,true,false);
				var uiInfo = trans1.GetComponent<transmonsterinfo>();
				// Assigning the index triggers the entry's own redraw, which also hides it if no
				// config exists.
				uiInfo.m_MonsterIndex = mcfg.monsterindex;
				transUIList.Add(uiInfo);
				GUIHelper.RegistButtonEvent(trans1.gameObject,changeShowMonsterOnclick,false);

				// An equipped monster always wins the initial selection; otherwise the first
				// configured monster found keeps it, since currentindex stays non-zero after that.
				if (VariantManager.Instance().m_myPlayerTransInfo.equipedTransIndex > 0)
				{
					currentindex = VariantManager.Instance().m_myPlayerTransInfo.equipedTransIndex;
				}
				else
				{
					var tgtInfo = VariantManager.Instance().getTransInfobyIndex(mcfg.monsterindex);
					if (this.transform!=null 
					    && currentindex==0)
					{
						currentindex = mcfg.monsterindex;
					}
				}
			}
		}
		
		// Selects the chosen entry, which draws the skill and detail panels for the first time.
		changeShowMonsterOnclick(transUIList[currentindex-1].gameObject);
	}
	
	void updateMonsterlist(uint monsterindex)
	{
		// Indexes are 1-based, so monster index n maps to entry n - 1; indexes beyond the list are
		// ignored.
		if ( monsterindex<=transUIList.Count)
		{
			transUIList[(int)monsterindex-1].updateUIInfo();
		}
	}
	
	/// <summary>
	/// Redraws slots 0 to 4 for currentindex. Slot 0's button is named "0" and bound to
	/// UpStarBtnOnclick; skill slots get their skill position as the button name.
	/// </summary>
	void updateCurrMonsterInfo()
	{
		var transInfo = VariantManager.Instance().getTransInfobyIndex(currentindex);
		if (transInfo != null)
		{
			// Active branch: the current star's config supplies name and timing text, and the next
			// star's config supplies the star-up cost.
			var mcfg = TransConfigManager.Intance().getTransMonsterinfoCfg(currentindex,transInfo.tgtMonsterStarNum);
			UIVisitor st =_accessor.m_GuardSkills[0];
			
			GUIHelper.SetButtonActive(true,st.buttons[0]);
			st.buttons[0].gameObject.name = "0";
			st.labels[4].text = string.Empty;			
			if (mcfg != null)
			{
				st.labels[0].text = string.Format(GUIHelper.ParseStringTable(1050992),mcfg.MonsterName);
				st.labels[1].text = string.Format(GUIHelper.ParseStringTable(1050993),mcfg.IlluTransTime,mcfg.IlluCDTime+5);
				
				GUIHelper.RegistButtonEvent(st.buttons[0].gameObject,UpStarBtnOnclick,false);

				// No config for the next star means the monster is at its top star: the button is
				// disabled, the cost hidden, and a fixed table string shown instead.
				mcfg = TransConfigManager.Intance().getTransMonsterinfoCfg(currentindex,transInfo.tgtMonsterStarNum+1);
				if (mcfg != null)
				{
					st.labels[2].text = GUIHelper.ParseStringTable(1050994);
					var item = ItemConfigManager.Instance().GetItemConfigFromCSV((int)mcfg.LevelUpNeedItemId);
					if (item!=null)
					{
						st.sprites[0].enabled = true;
						st.sprites[0].atlas = UIAtlasManager.Ins.GetAtlas(item.icon_atlas);
						st.sprites[0].spriteName = item.icon;
					}
					else
					{
						st.sprites[0].enabled = false;
					}

					var num = BagManager.Instance().getItemTotalNum(mcfg.LevelUpNeedItemId);
					string needNumstr;
					// The count reads "have/need" and turns red when short; with 3 held and 5
					// needed it shows "[ff0000]3/5".
					if (num<mcfg.NeedItemNum)
					{
						needNumstr = string.Format("[ff0000]{0}/{1}",num,mcfg.NeedItemNum);
					}
					else
					{
						needNumstr = string.Format("[ffecb4]{0}/{1}",num,mcfg.NeedItemNum);
					}
					st.labels[3].text = needNumstr;
				}
				else
				{
					st.labels[2].text = GUIHelper.ParseStringTable(1050994);
					GUIHelper.SetButtonActive(false,st.buttons[0]);
					st.sprites[0].enabled = false;
					st.labels[3].text = string.Empty;
					st.labels[4].text = GUIHelper.ParseStringTable(1044004);
				}
			}
			
			// Slot i + 1 shows skill i, so m_GuardSkills needs one more element than
			// transSkillInfos. Each slot's button is reset to enabled first, then the cases below
			// may disable it.
			for (int i=0;i<transInfo.transSkillInfos.Length;i++)
			{
				// SkillUpLvBtnOnclick parses this name back into the skill position it sends.
				_accessor.m_GuardSkills[i+1].buttons[0].gameObject.name=i.ToString(); 
				_accessor.m_GuardSkills[i+1].labels[4].text= string.Empty;
				GUIHelper.RegistButtonEvent(_accessor.m_GuardSkills[i+1].buttons[0].gameObject,SkillUpLvBtnOnclick,false);
				_accessor.m_GuardSkills[i+1].labels[2].text = GUIHelper.ParseStringTable(1050706);
				GUIHelper.SetButtonActive(true,_accessor.m_GuardSkills[i+1].buttons[0]);
				// A type ID of 0 or less marks a locked skill: no button, no cost icon, a fixed
				// locked text.
				if ( transInfo.transSkillInfos[i].transSkillTypeID<=0)
				{
					GUIHelper.SetButtonActive(false,_accessor.m_GuardSkills[i+1].buttons[0]);
					_accessor.m_GuardSkills[i+1].sprites[1].enabled = false;
					_accessor.m_GuardSkills[i+1].labels[3].text = GUIHelper.ParseStringTable(1044003);
				}
				else
				{
					// The cost comes from the next skill level's config; no such config means the
					// skill is at its top level.
					var tscfg = TransConfigManager.Intance().getTransSkillcfg(currentindex,transInfo.transSkillInfos[i].transSkillLevel+1);
					if (tscfg != null)
					{
						// The fourth skill (i = 3) is upgradeable only when the current star's
						// config opens it; otherwise the slot stays locked and the loop skips the
						// cost drawing.
						if (i>=3)
						{
							mcfg = TransConfigManager.Intance().getTransMonsterinfoCfg(currentindex,transInfo.tgtMonsterStarNum);
							if (!mcfg.IsOpenFourSkill)
							{
								GUIHelper.SetButtonActive(false,_accessor.m_GuardSkills[i+1].buttons[0]);
								_accessor.m_GuardSkills[i+1].sprites[1].enabled = false;
								_accessor.m_GuardSkills[i+1].labels[3].text = string.Empty;
								_accessor.m_GuardSkills[i+1].labels[4].text = GUIHelper.ParseStringTable(1044003);
								continue;
							}
						}
						_accessor.m_GuardSkills[i+1].sprites[1].enabled = true;
						// Item IDs and counts are picked per skill position from the level
						// config's arrays, so those arrays are indexed by the same i as the skill
						// slots.
						var item = ItemConfigManager.Instance().GetItemConfigFromCSV(tscfg.SkillLvUpNeedItems[i]);
						_accessor.m_GuardSkills[i+1].sprites[1].atlas = UIAtlasManager.Ins.GetAtlas(item.icon_atlas);
						_accessor.m_GuardSkills[i+1].sprites[1].spriteName = item.icon;

						var num = BagManager.Instance().getItemTotalNum(tscfg.SkillLvUpNeedItems[i]);
						string needNumstr;
						if (num<tscfg.NeedItemNums[i])
						{
							needNumstr = string.Format("[ff0000]{0}/{1}",num,tscfg.NeedItemNums[i]);
						}
						else
						{
							needNumstr = string.Format("[ffecb4]{0}/{1}",num,tscfg.NeedItemNums[i]);
						}
						_accessor.m_GuardSkills[i+1].labels[3].text = needNumstr;
						var curskill = SkillConfigManager.Instance().GetSkillConfig(transInfo.transSkillInfos[i].transSkillTypeID);
						_accessor.m_GuardSkills[i+1].labels[0].text = string.Format("{0} Lv{1}",curskill.Name,transInfo.transSkillInfos[i].transSkillLevel);
					}
					else
					{
						// Top skill level: button disabled, cost cleared, a fixed table string
						// shown, but the name and level are still written.
						GUIHelper.SetButtonActive(false,_accessor.m_GuardSkills[i+1].buttons[0]);
						_accessor.m_GuardSkills[i+1].sprites[1].enabled = false;
						_accessor.m_GuardSkills[i+1].labels[3].text = string.Empty;
						_accessor.m_GuardSkills[i+1].labels[4].text = GUIHelper.ParseStringTable(1050995);
						var curskill = SkillConfigManager.Instance().GetSkillConfig(transInfo.transSkillInfos[i].transSkillTypeID);
						_accessor.m_GuardSkills[i+1].labels[0].text = string.Format("{0} Lv{1}",curskill.Name,transInfo.transSkillInfos[i].transSkillLevel);
					}
				}

			}

		}
		else
		{
			// Inactive branch: slot 0 gets a different caption and its button sends an activation
			// request, since UpStarBtnOnclick finds no trans info; the cost shown is the star-1
			// config's.
			_accessor.m_GuardSkills[0].labels[2].text = GUIHelper.ParseStringTable(1050996);
			_accessor.m_GuardSkills[0].buttons[0].gameObject.name = "0";
			
			var mcfg = TransConfigManager.Intance().getTransMonsterinfoCfg(currentindex,1);
			
			UIVisitor st =_accessor.m_GuardSkills[0];
			
			GUIHelper.SetButtonActive(true,st.buttons[0]);
	
			if (mcfg != null)
			{
				st.labels[0].text = string.Format(GUIHelper.ParseStringTable(1050992),mcfg.MonsterName);
				st.labels[1].text = string.Format(GUIHelper.ParseStringTable(1050993),mcfg.IlluTransTime,mcfg.IlluCDTime+5);
				GUIHelper.RegistButtonEvent(st.buttons[0].gameObject,UpStarBtnOnclick,false);
				
				var item = ItemConfigManager.Instance().GetItemConfigFromCSV((int)mcfg.LevelUpNeedItemId);
				if (item!=null)
				{
					st.sprites[0].enabled = true;
					st.sprites[0].atlas = UIAtlasManager.Ins.GetAtlas(item.icon_atlas);
					st.sprites[0].spriteName = item.icon;
				}
				else
				{
					st.sprites[0].enabled = false;
				}
				
				var num = BagManager.Instance().getItemTotalNum(mcfg.LevelUpNeedItemId);
				string needNumstr;
				if (num<mcfg.NeedItemNum)
				{
					needNumstr = string.Format("[ff0000]{0}/{1}",num,mcfg.NeedItemNum);
				}
				else
				{
					needNumstr = string.Format("[ffecb4]{0}/{1}",num,mcfg.NeedItemNum);
				}
				st.labels[3].text = needNumstr;
				st.labels[4].text = string.Empty;
				
			}
			
			// All four skill slots are shown disabled with a fixed string, so m_GuardSkills needs
			// at least five elements here.
			for (int i=0;i<4;i++)
			{
				_accessor.m_GuardSkills[i+1].labels[2].text = GUIHelper.ParseStringTable(1050706);
				GUIHelper.SetButtonActive(false,_accessor.m_GuardSkills[i+1].buttons[0]);
				_accessor.m_GuardSkills[i+1].sprites[1].enabled = false;
				_accessor.m_GuardSkills[i+1].labels[3].text = string.Empty;
				_accessor.m_GuardSkills[i+1].labels[4].text = GUIHelper.ParseStringTable(1050282);
			}
		}

	}
	
	/// <summary>
	/// Name sprites use the combo key plus "_1" and icons the key plus "_2"; MakePixelPerfect
	/// resizes each widget to its new sprite.
	/// </summary>
	void showComboUI(TransMonsterinfoConfig mcfg)
	{
		_accessor.m_nComboName1.spriteName = mcfg.combo_1 + "_1";
		_accessor.m_nComboName1.MakePixelPerfect();
		
		_accessor.m_nComboName2.spriteName = mcfg.combo_2 + "_1"; 
		_accessor.m_nComboName2.MakePixelPerfect();
		
		_accessor.m_nComboIco1.spriteName = mcfg.combo_1 + "_2"; 
		_accessor.m_nComboIco1.MakePixelPerfect();
		
		_accessor.m_nComboIco2.spriteName = mcfg.combo_2 + "_2"; 
		_accessor.m_nComboIco2.MakePixelPerfect();

	}
	
	/// <summary>
	/// One button serves two requests: activation while the player has no trans info for the
	/// monster, star-up once it does.
	/// </summary>
	void UpStarBtnOnclick(GameObject go)
	{
		var transInfo = VariantManager.Instance().getTransInfobyIndex(currentindex);
		if (transInfo==null)
		{
			GUIGlobalEventHandler.Instance().HandleSerTransOpRst(currentindex,ETransOpType.ETransActive,0);
		}
		else
		{
			GUIGlobalEventHandler.Instance().HandleSerTransOpRst(currentindex,ETransOpType.ETransUpgradeStar,0);
		}
	}
	
	void SkillUpLvBtnOnclick(GameObject go)
	{
		// The button name set in updateCurrMonsterInfo carries the skill position; a name that is
		// not an integer makes int.Parse throw.
		GUIGlobalEventHandler.Instance().HandleSerTransOpRst(currentindex,ETransOpType.ETransUpgradeSkill,int.Parse(go.name));
	}
	
	void EquipMonster(int index)
	{
		// Sends an equip request for an explicit monster index rather than currentindex.
		GUIGlobalEventHandler.Instance().HandleSerTransOpRst(index,ETransOpType.ETransEquip,0);
	}
	
	/// <summary>
	/// Draws the equipped-monster summary and then refreshes every list entry's equip button; does
	/// nothing at all while the player's trans info object is null.
	/// </summary>
	void LeftEquipMonsterInfo()
	{
		if (VariantManager.Instance().m_myPlayerTransInfo != null)
		{
		    // An equipped index of 0 means nothing is equipped, so the summary is blanked and all
		    // stars cleared.
		    if (VariantManager.Instance().m_myPlayerTransInfo.equipedTransIndex == 0)
		    {
		        _accessor.m_EquipMonsterName1.text = string.Empty;
		        _accessor.m_EquipMonsterName2.text = string.Empty;
		        _accessor.m_EquipMonsterIco.enabled = false;
				setEquipStar(0);
			}
			else
			{
				var tgtInfo = VariantManager.Instance().getTransInfobyIndex(VariantManager.Instance().m_myPlayerTransInfo.equipedTransIndex);
				// The summary uses the config for the equipped monster's current star count, so
				// stars and names follow star-ups.
				var mcfg = TransConfigManager.Intance().getTransMonsterinfoCfg(VariantManager.Instance().m_myPlayerTransInfo.equipedTransIndex,tgtInfo.tgtMonsterStarNum);
				setEquipStar(tgtInfo.tgtMonsterStarNum);
				_accessor.m_EquipMonsterName1.text = string.Format("【{0}】",mcfg.MonsterName2);
				_accessor.m_EquipMonsterName2.text = string.Format("[ffc766]{0}",mcfg.MonsterName);
				_accessor.m_EquipMonsterIco.enabled = true;
				
				_accessor.m_EquipMonsterIco.spriteName = GUIHelper.GetMonsterHeadIconName((int)mcfg.TransMonsterId);
				            
				// The flash effect plays on every redraw of an equipped summary, including equip
				// and star-up results.
				GUIHelper.PlayVFXByName ("ui_flash_13", _accessor.m_EquipMonsterIco.transform.parent, new Vector3(200.0f, 200.0f, 200.0f), Vector3.zero, 2.0f);
			}
			
			for (int i=0;i<transUIList.Count;i++)
			{
				transUIList[i].updateEquipButtonState();
			}
		}
	}

	/// <summary>
	/// Fills the icon, name and description of skill slots 1 to 4 for currentindex, returning
	/// without any change if no star-1 config exists.
	/// </summary>
	void showSkillsinfoToUI()
	{

		System.Collections.Generic.List<uint> skillIds = new System.Collections.Generic.List<uint>();
		uint transNoUiLv = 0;
		
		var mcfg = TransConfigManager.Intance().getTransMonsterinfoCfg(currentindex,1);
		if (mcfg==null)
		{
			return;
		}
		showComboUI(mcfg);
		var tgtInfo = VariantManager.Instance().getTransInfobyIndex(currentindex);
		if (tgtInfo!=null)
		{
			// The first three skill IDs come from the player's data when the monster is active;
			// the fourth comes from the data if non-zero, otherwise from the level-1 skill config.
			for (int i=0;i<3;i++)
			{
				skillIds.Add(tgtInfo.transSkillInfos[i].transSkillTypeID);
			}
			if (tgtInfo.transSkillInfos[3].transSkillTypeID!=0)
			{
				transNoUiLv = tgtInfo.transSkillInfos[3].transSkillTypeID;
			}
			else
			{
				var scfg = TransConfigManager.Intance().getTransSkillcfg(currentindex,1);
				transNoUiLv = scfg.SkillIDs[3];
			}
		}
		else
		{
			// An inactive monster previews its level-1 skill set from config.
			var scfg = TransConfigManager.Intance().getTransSkillcfg(currentindex,1);
			for (int i=0;i<3;i++)
			{
				skillIds.Add(scfg.SkillIDs[i]);
			}
			transNoUiLv = scfg.SkillIDs[3];
		}
		
		// A zero ID or missing skill config leaves that slot with whatever it showed before.
		if (skillIds.Count > 0 && skillIds[0]!=0)
		{
			var curskill = SkillConfigManager.Instance().GetSkillConfig(skillIds[0]);
			if (curskill != null)
			{
				var st =_accessor.m_GuardSkills[1];
				st.sprites[0].atlas = GUIHelper.GetSkillAtlas(curskill.Icon);
				st.sprites[0].spriteName = curskill.Icon;
				st.labels[0].text = curskill.Name;
				// The description is a format string filled with base damage and the factor as a
				// percentage; a DamageFactor of 1.25 becomes "125.0%".
				st.labels[1].text = System.String.Format(curskill.Desc,(curskill.BaseDamage),((curskill.DamageFactor*100).ToString("0.0")+"%"));


			}
		}
		
		if (skillIds.Count > 1 && skillIds[1] != 0)
		{
			var curskill = SkillConfigManager.Instance().GetSkillConfig(skillIds[1]);
		
			if (curskill != null)
			{
				var st =_accessor.m_GuardSkills[2];
				st.sprites[0].atlas = GUIHelper.GetSkillAtlas(curskill.Icon);
				st.sprites[0].spriteName = curskill.Icon;
				st.labels[0].text = curskill.Name;
				st.labels[1].text = System.String.Format(curskill.Desc,(curskill.BaseDamage),((curskill.DamageFactor*100).ToString("0.0")+"%"));
			}
		}
		
		if (skillIds.Count > 2 && skillIds[2] != 0)
		{
			var curskill = SkillConfigManager.Instance().GetSkillConfig(skillIds[2]);
			if (curskill != null)
			{
				var st =_accessor.m_GuardSkills[3];
				st.sprites[0].atlas = GUIHelper.GetSkillAtlas(curskill.Icon);
				st.sprites[0].spriteName = curskill.Icon;
				st.labels[0].text = curskill.Name;
				st.labels[1].text = System.String.Format(curskill.Desc,(curskill.BaseDamage),((curskill.DamageFactor*100).ToString("0.0")+"%"));

			}
		}
		if (transNoUiLv != 0)
		{
			var curskill = SkillConfigManager.Instance().GetSkillConfig(transNoUiLv );
			
			if (curskill != null)
			{
				var st =_accessor.m_GuardSkills[4];
				st.sprites[0].atlas = GUIHelper.GetSkillAtlas(curskill.Icon);
				st.sprites[0].spriteName = curskill.Icon;
				st.labels[0].text = curskill.Name;
				st.labels[1].text = System.String.Format(curskill.Desc,(curskill.BaseDamage),((curskill.DamageFactor*100).ToString("0.0")+"%"));

			}
		}
	}
	
}
