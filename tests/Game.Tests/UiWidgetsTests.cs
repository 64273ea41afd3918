/*
 * Drives the NGUI widgets and item views through the engine loop, the same way a running game
 * does. Items are built from bag messages by BagManager, and tweens, popups and sliders advance
 * one EngineLoop frame at a time. Drags and drops arrive through SendMessage, in the order NGUI
 * delivers them. Each test builds its widgets with Make, and sets singleton state such as the
 * player's UI animation switch or account before it relies on it. Assertions read values after a
 * fixed number of frames, so the frame counts decide what is expected mid-way and what is expected
 * at the end.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The widgets as the engine runs them: frames, tweens, NGUI's press and drop messages.
public class UiWidgetsTests : UiTest
{
    [Fact]
    public void BagItemsUnpackBindAttachAndGemHolesAndCheckJobAndLevel()
    {
        // One equipment message carries flags 3 and a packed stones value. The asserts below
        // expect both bind and attach set, and two gem holes: the first open with gem 5, the
        // second locked with gem 4.
        ItemInMsg_CSharp msg = new ItemInMsg_CSharp { itemType = 5001, itemLev = 3, itemDurableOrNum = 1, itemFlags = 3, stones = 0x0485u };
        UIItem item = BagManager.Instance().genUIItem(msg, 2);
        Assert.True(item.IsBind);
        Assert.True(item.IsAttach);
        Assert.Equal(2, item.GemSlots.Length);
        Assert.True(item.GemSlots[0].UnLock);
        Assert.Equal(5u, item.GemSlots[0].GemID);
        Assert.False(item.GemSlots[1].UnLock);
        Assert.Equal(4u, item.GemSlots[1].GemID);
        // A locked hole is expected to give no icon name, even though it holds a gem ID.
        Assert.Equal(string.Empty, item.GemSlots[1].GetGemIconName());
        Assert.Equal("+3", item.GetLevelString());
        // Of the three argument pairs, only (0, 1) is accepted for this item; changing the first
        // argument, or dropping the second to 0, rejects it.
        Assert.True(item.JobCanEquip(0, 1));
        Assert.False(item.JobCanEquip(1, 10));
        Assert.False(item.JobCanEquip(0, 0));
        // This equipment is expected not to be sellable, while the plain gem stack below is.
        Assert.False(item.CanSell);
        // Item type 7001 is the gem used in the gem slot test further down. Here a stack of four
        // is expected to be worth 20 and not decomposable.
        UIItem gem = BagManager.Instance().genUIItem(new ItemInMsg_CSharp { itemType = 7001, itemDurableOrNum = 4 });
        Assert.True(gem.CanSell);
        Assert.Equal(20, gem.SellValue);
        Assert.False(gem.CanDecompose);
    }

    [Fact]
    public void TweenFillRunsTheSpritesFillOverFramesAndAtOnceWithoutTime()
    {
        UISprite sprite = Make<UISprite>("Bar");
        sprite.fillAmount = 1f;
        // Starts a one-second run of the fill from 1 to 0.25. After 16 frames it must sit between
        // the two ends, and 20 frames later exactly on 0.25, so the tween finishes on its target
        // value and not merely near it.
        TweenFill.Begin(sprite, 1f, 0.25f);
        EngineLoop.RunFrames(16);
        Assert.InRange(sprite.fillAmount, 0.5f, 0.75f);
        EngineLoop.RunFrames(20);
        Assert.Equal(0.25f, sprite.fillAmount);
        // A zero duration applies the end value at once, without running a frame. The requested 2
        // is expected to show as 1, the top of the fill range.
        TweenFill.Begin(sprite, 0f, 2f);
        Assert.Equal(1f, sprite.fillAmount);
    }

    [Fact]
    public void PopupAnimStartsFromItsFirstStateAndPlaysOnlyWithUIAnimationOn()
    {
        PopupUIAnim anim = Make<PopupUIAnim>("Popup");
        // Scales from zero to one over 0.2 seconds; only this base scale part is enabled.
        anim.m_BaseScale = new PopUIAnimBase { enable = true, duration = 0.2f, from = Vector3.zero, to = Vector3.one };
        int finished = 0;
        anim.m_ScaleOnFinish = () => finished++;
        // One frame is enough for the popup to take its from state, zero scale, before anything
        // plays it.
        EngineLoop.RunFrame();
        Assert.Equal(Vector3.zero, anim.transform.localScale);
        // With the player's UI animation switch off, PlayAnim leaves the scale untouched for 15
        // frames and never fires the finish callback, as the final count of one shows.
        MyPlayerInfo.Instance().SetUIAnimationIsOpen(false);
        anim.PlayAnim();
        EngineLoop.RunFrames(15);
        Assert.Equal(Vector3.zero, anim.transform.localScale);
        MyPlayerInfo.Instance().SetUIAnimationIsOpen(true);
        // The 0.1 argument is expected to hold the start back: two frames later the scale has not
        // moved, and 15 frames after that it rests on one.
        anim.PlayAnim(0.1f);
        EngineLoop.RunFrames(2);
        Assert.Equal(Vector3.zero, anim.transform.localScale);
        EngineLoop.RunFrames(15);
        Assert.Equal(Vector3.one, anim.transform.localScale);
        Assert.Equal(1, finished);
    }

    [Fact]
    public void SliderPagePagesItsMembersAndStopsAtTheLast()
    {
        UIPanel panel = Make<UIPanel>("Pages");
        Transform[] pages = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // Pages stand 300 apart in x, which is the distance the root is expected to move per
            // page.
            pages[i] = Make<UIWidget>("Page" + i, panel.transform).transform;
            pages[i].localPosition = new Vector3(300 * i, 0, 0);
        }
        Transform moveRoot = Make<UIWidget>("Move", panel.transform).transform;
        foreach (Transform p in pages)
        {
            // Reparenting with worldPositionStays set to true keeps each page where it stood, so
            // moving the root carries all of them together.
            p.SetParent(moveRoot, true);
        }
        // InitSliderPage takes the root to move and the ordered pages. The five frames below let
        // it settle before any drag.
        SliderPage slider = SliderPage.InitSliderPage(moveRoot.gameObject, pages);
        int lefts = 0;
        slider.OnMoveLeft = () => lefts++;
        EngineLoop.RunFrames(5);
        // Two small leftward drag events on the root are expected to turn one page: after 20
        // frames the root sits at -300.
        slider.OnSliderPageDragEvent(moveRoot.gameObject, new Vector2(-10, 0));
        slider.OnSliderPageDragEvent(moveRoot.gameObject, new Vector2(-10, 0));
        EngineLoop.RunFrames(20);
        Assert.Equal(new Vector3(-300, 0, 0), moveRoot.localPosition);
        slider.MoveLeft();
        EngineLoop.RunFrames(20);
        // A second MoveLeft at the last page leaves the root at -600. OnMoveLeft ends at 2 over
        // one drag page and two MoveLeft calls; the test pins only that total.
        slider.MoveLeft();
        EngineLoop.RunFrames(20);
        Assert.Equal(new Vector3(-600, 0, 0), moveRoot.localPosition);
        Assert.Equal(2, lefts);
    }

    [Fact]
    public void PetGridPutsUnlockedPetsFirstByForceThenTheLockedAfterTheDivider()
    {
        MyPlayerInfo.Instance().MyAssetProperty = new AssetProperty(new DetailRoleInfo_CSharp());
        Helper.QuickOpenMenu(E_COMMON_UI.PET);
        UIGridPet grid = ComponentSingleton<PetUI>.Ins.GetWinObj().GetComponentInChildren<UIGridPet>();
        // Sorting is turned on before any pet data arrives, so the layout frame below orders the
        // cells.
        grid.sorted = true;
        // Pets 0 and 2 are passed false with 300 and 500, and pet 1 is passed true with 900. The
        // layout below puts 2 before 0 and gives pet 1 its own row, the order the test name calls
        // unlocked by force, then locked.
        GUIGlobalEvent.Instance().RefreshDragonMainInfo(Pet(0, 101, false, 300));
        GUIGlobalEvent.Instance().RefreshDragonMainInfo(Pet(1, 201, true, 900));
        GUIGlobalEvent.Instance().RefreshDragonMainInfo(Pet(2, 102, false, 500));
        GUIGlobalEvent.Instance().RefreshDragonMainInfo(null);
        EngineLoop.RunFrame();
        Dictionary<int, float> x = new Dictionary<int, float>();
        Dictionary<int, float> y = new Dictionary<int, float>();
        foreach (PetInfoElement pet in grid.GetComponentsInChildren<PetInfoElement>())
        {
            x[pet.PetData.uiIndex] = pet.transform.localPosition.x;
            y[pet.PetData.uiIndex] = pet.transform.localPosition.y;
        }
        // Pets 2 and 0 share a row at x 0 and 200, and pet 1 starts the next row at 0, past the
        // divider. The active length of 2 counts the row above the divider.
        Assert.Equal(new[] { 0f, 200f, 0f }, new[] { x[2], x[0], x[1] });
        Assert.Equal(y[2], y[0]);
        Assert.True(grid.m_spliter.gameObject.activeSelf);
        Assert.Equal(2, grid.m_activeLen);
    }

    /// <summary>
    /// Builds a gem slot with the label, level label, nail and background widgets it uses. The slot
    /// is registered with the handler under its index, and only then set open or locked with its
    /// gem kind.
    /// </summary>
    static StrengthenGemSlot GemSlot(StrengthenGemHandler handler, int index, bool unlock, uint type)
    {
        StrengthenGemSlot slot = Make<StrengthenGemSlot>("Gem" + index);
        slot.m_label = Make<UILabel>("Label", slot.transform);
        slot.m_LevelLabel = Make<UILabel>("Level", slot.transform);
        slot.m_NailSprite = Make<UISprite>("Nail", slot.transform);
        slot.m_BG = Make<UISprite>("BG", slot.transform);
        handler.AddItemSlot(index, slot);
        slot.SetSlot(unlock, type, false);
        return slot;
    }

    [Fact]
    public void GemSlotsTakeADraggedGemOnlyWhenOpenAndOfTheirKind()
    {
        StrengthenGemHandler handler = new StrengthenGemHandler();
        handler.Set(1, 4);
        StrengthenGemSlot from = GemSlot(handler, 0, true, 1);
        StrengthenGemSlot same = GemSlot(handler, 1, true, 1);
        StrengthenGemSlot other = GemSlot(handler, 2, true, 4);
        StrengthenGemSlot locked = GemSlot(handler, 3, false, 1);
        // A slot set as locked shows its nail sprite.
        Assert.True(locked.m_NailSprite.enabled);
        UIItem gem = BagManager.Instance().genUIItem(new ItemInMsg_CSharp { itemType = 7001, itemDurableOrNum = 1 });
        // The gem goes into slot 0's storage, the source of every drag below.
        handler.AddItemToStorage(0, gem);
        List<int> inlaid = new List<int>();
        handler.OnInlayGem += (slot, item) => inlaid.Add(slot);

        // Tries the slot of the other kind, then the locked slot, then the open slot of kind 1.
        // Each try presses the source first, because NGUI sends OnPress before OnDrop. Only the
        // last try is expected to take the gem and raise OnInlayGem with its index.
        foreach (StrengthenGemSlot target in new[] { other, locked, same })
        {
            from.gameObject.SendMessage("OnPress", true);
            target.gameObject.SendMessage("OnDrop", from.gameObject);
        }
        Assert.Null(from.RealItem);
        Assert.Same(gem, same.RealItem);
        Assert.Null(other.RealItem);
        Assert.Equal(new[] { 1 }, inlaid.ToArray());
        // With slot 0 empty again, the fitting slot for this gem on a 5001 item is expected to be
        // slot 0, the first open slot of kind 1.
        Assert.Same(from, handler.GetFitGemSlot(gem, BagManager.Instance().genUIItem(new ItemInMsg_CSharp { itemType = 5001 })));
    }

    [Fact]
    public void EquipmentCellsShowTheItemClickAndClear()
    {
        StrengthenEquipmentController controller = Make<StrengthenEquipmentController>("Equips");
        controller.m_BagTableEX = controller.gameObject.AddComponent<UITableEX>();
        UIVisitor cell = Make<UIVisitor>("Cell", controller.transform);
        cell.gameObject.AddComponent<BoxCollider>();
        cell.labels = new[] { Make<UILabel>("Level", cell.transform), Make<UILabel>("Worn", cell.transform) };
        cell.sprites = new[] { Make<UISprite>("Frame", cell.transform), Make<UISprite>("Icon", cell.transform), Make<UISprite>("Lock", cell.transform) };
        // The inactive cell is the template the table clones. AddEquipCell returns a cell whose
        // visitor Index is 7, as the click record shows.
        cell.gameObject.SetActive(false);
        controller.m_BagTableEX.m_template = cell.gameObject;
        List<int> clicks = new List<int>();
        StrengthenEquipmentController.StrengthenEquipmentItem equip = controller.AddEquipCell(7, go => clicks.Add(go.GetComponent<UIVisitor>().Index));
        // An item of level 2 writes "+2" into the first label, and the cell records the item's
        // UID, 99.
        equip.AddItemToCell(BagManager.Instance().genUIItem(new ItemInMsg_CSharp { itemUID = 99, itemType = 5001, itemLev = 2 }), controller.transform);
        Assert.Equal("+2", equip.visitor.labels[0].text);
        Assert.Equal(99ul, equip.itemUID);
        Click(equip.visitor);
        // SetCanOperation(false) disables the collider NGUI needs for clicks. ClearItem then
        // zeroes the UID and hides the icon sprite, and the click list still holds only the one
        // click.
        equip.SetCanOperation(false);
        Assert.False(equip.visitor.GetComponent<BoxCollider>().enabled);
        equip.ClearItem();
        Assert.Equal(0ul, equip.itemUID);
        Assert.False(equip.visitor.sprites[1].enabled);
        Assert.Equal(new[] { 7 }, clicks.ToArray());
    }

    [Fact]
    public void PetStepStripWidensAndLightsTheCurrentStepAndLaysOutAOneLineGrid()
    {
        UIGridPetMain strip = Make<UIGridPetMain>("Steps");
        // Cells are 100 apart, widened to 150 next to the current step, and the current step is
        // scaled by m_bigVec. The row is offset by m_firstIconVec.
        strip.cellWidth = 100;
        strip.cellWidthMax = 150;
        strip.m_bigVec = new Vector3(1.2f, 1.2f, 1f);
        strip.m_firstIconVec = new Vector3(-20, 0, 0);
        strip.m_rankList = new uint[4];
        strip.m_visitorList = new UIVisitor[4];
        for (int i = 0; i < 4; i++)
        {
            UIVisitor step = Make<UIVisitor>("Step" + i, strip.transform);
            step.sprites = new[] { Make<UISprite>("Icon", step.transform), Make<UISprite>("Rank", step.transform) };
            strip.m_visitorList[i] = step;
        }
        strip.SetCurIndex(1);
        EngineLoop.RunFrame();
        // With step 1 current, the row starts at -20, then adds +150 into step 1, +150 out of it,
        // and +100 to step 3, so both gaps touching the current step are wide.
        Assert.Equal(new[] { -20f, 130f, 280f, 380f }, System.Array.ConvertAll(strip.m_visitorList, v => v.transform.localPosition.x));
        Assert.Equal(strip.m_bigVec, strip.m_visitorList[1].transform.localScale);
        // Step 0's icon is expected to be tinted black while step 1 is current.
        Assert.Equal(Color.black, strip.m_visitorList[0].sprites[0].color);
        strip.SetCurIndex(3);
        // repositionNow is set so the next frame lays the row out again. With step 3 current, only
        // the last gap widens: -20, 80, 180, 330.
        strip.repositionNow = true;
        EngineLoop.RunFrame();
        Assert.Equal(new[] { -20f, 80f, 180f, 330f }, System.Array.ConvertAll(strip.m_visitorList, v => v.transform.localPosition.x));

        UIGridPetMain grid = Make<UIGridPetMain>("Grid");
        grid.sorted = true;
        for (int i = 0; i < 3; i++)
        {
            Make<UIWidget>("Cell" + i, grid.transform);
        }
        // Three plain cells, with none of the step arrays set: the third is expected at x 400 on a
        // single line.
        grid.Reposition();
        Assert.Equal(new Vector3(400, 0, 0), grid.transform.GetChild(2).localPosition);
    }
}
