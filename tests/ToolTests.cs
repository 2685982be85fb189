/*
 * Tests for in-game UI and editor helper components. Each test builds a hierarchy under root,
 * wires the components to each other, calls Play(), then drives frames with Host.Step or calls
 * handlers directly and asserts on the results. The pose test also listens to Unity's log to check
 * which lookups warn. The editor test treats each request flag as one-shot.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// In all three tests, objects are created and wired before Play(), so they exist when the
/// components start.
/// </summary>
public class ToolTests : GameTest
{
    [Fact]
    public void PoseButtonsShowAndHideTheNamedButtonsAndUnknownNamesOnlyWarn()
    {
        GameObject canvas = Scene.Obj("Canvas", root);
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<MyCanvas>();
        // These thirteen names are the buttons the Z_in and Z_out handlers are expected to switch,
        // and they sit directly under the canvas.
        string[] names = { "Attack_L_02_Z", "Attack_L_03_Z", "attack_L_01_02_03_Z", "Damage_H_Z", "Guard_Break_Z", "Jump_Z", "JumpAttack_Z", "KnockDown_Z", "RunAttack_short_Z", "Step_Back_Z", "Step_Front_Z", "Step_Left_Z", "Step_Right_Z" };
        List<GameObject> zButtons = names.Select(n => Scene.Obj(n, canvas, false)).ToList();
        pose_Z_in zIn = Scene.Add<pose_Z_in>("Z_in", canvas);
        pose_Z_out zOut = Scene.Add<pose_Z_out>("Z_out", canvas);
        // Z_out starts hidden so the first click can show that Z_in and Z_out swap visibility.
        zOut.gameObject.SetActive(false);
        Scene.Obj("Deep", Scene.Obj("Group", canvas));
        var warnings = new List<string>();
        // Only Warning-type messages are collected, so other log output cannot upset the exact
        // comparison of the warning list.
        Application.LogCallback log = (text, stack, type) => { if (type == LogType.Warning) warnings.Add(text); };
        Application.logMessageReceived += log;
        Play();

        zIn.OnClick();
        Assert.False(zIn.gameObject.activeSelf);
        Assert.True(zOut.gameObject.activeSelf);
        Assert.All(zButtons, b => Assert.True(b.activeSelf));
        zOut.OnClick();
        Assert.All(zButtons, b => Assert.False(b.activeSelf));
        Assert.True(zIn.gameObject.activeSelf);
        // No warnings are expected while toggling, so every button name was found.
        Assert.Empty(warnings);
        // "Deep" is a grandchild of the canvas, and "z_in" differs from "Z_in" only in case. The
        // expected warnings show that neither name is found.
        MyCanvas.SetActive("Deep", true);
        MyCanvas.SetActive("z_in", false);
        // The handler is detached before the comparison because the event is static and would keep
        // collecting messages from later tests.
        Application.logMessageReceived -= log;
        Assert.Equal(new[] { "Not found objname:Deep", "Not found objname:z_in" }, warnings);
        // The failed "z_in" lookup must leave Z_in active.
        Assert.True(zIn.gameObject.activeSelf);
    }

    [Fact]
    public void UiHelpersDoWhatTheirCommentsSay()
    {
        Renderer background = Scene.Obj("Background", root).AddComponent<Renderer>();
        background.gameObject.AddComponent<BackgroundScroll>();
        RectTransform reference = Scene.Obj("Reference", root).AddComponent<RectTransform>();
        reference.position = new Vector3(5, 6, 0);
        reference.sizeDelta = new Vector2(100, 10);
        RectTransform anchored = Scene.Obj("Anchored", root).AddComponent<RectTransform>();
        anchored.sizeDelta = new Vector2(0, 40);
        CustomAnchor anchor = anchored.gameObject.AddComponent<CustomAnchor>();
        anchor.positionReference = anchor.widthReference = reference;
        anchor.widthFactor = anchor.heightFactor = 0.5f;
        GameObject spinner = Scene.Obj("Spinner", Scene.Add<Camera>("Camera", root).gameObject);
        spinner.transform.position = new Vector3(0, 2, 0);
        DragRotation drag = spinner.AddComponent<DragRotation>();
        GameObject target = Scene.Obj("Target", root, false);
        EnableSync sync = Scene.Add<EnableSync>("Sync", root);
        sync.target = target;
        Image image = Scene.Add<Image>("Image", root);
        Image imageCopy = Scene.Add<SyncImage>("ImageCopy", root, typeof(Image)).GetComponent<Image>();
        imageCopy.GetComponent<SyncImage>().target = image;
        Text textCopy = Scene.Label<SyncText>("TextCopy", root);
        textCopy.GetComponent<SyncText>().target = image;
        ScrollRect scroll = Scene.Add<ScrollRect>("Scroll", root);
        scroll.verticalScrollbar = Scene.Add<Scrollbar>("Bar", root);
        SetScrollPosition setter = Scene.Add<SetScrollPosition>("SetScroll", root);
        setter.scroll = scroll;
        setter.vertical = true;
        setter.pos = 0.8f;
        SliderAsScrollbar slider = Scene.Add<SliderAsScrollbar>("Slider", root);
        slider.slider = Scene.Add<Slider>("SliderBar", root);
        slider.scrollRect = scroll;
        int visible = 0, enabled = 0;
        OnBecameVisiblePlay[] onVisible = { Scene.Add<OnBecameVisiblePlay>("Visible0", root), Scene.Add<OnBecameVisiblePlay>("Visible1", root) };
        foreach (OnBecameVisiblePlay v in onVisible)
        {
            v.scroll = scroll.verticalScrollbar;
            v.OnEnableThis = new OnBecameVisiblePlay.EnableEvent();
            v.OnEnableThis.AddListener(() => visible++);
        }
        OnEnablePlay onEnable = Scene.Add<OnEnablePlay>("OnEnable", root);
        onEnable.OnEnableThis = new OnEnablePlay.EnableEvent();
        onEnable.OnEnableThis.AddListener(() => enabled++);
        Play();
        // The texture offset must equal Time.time * 0.01 exactly, with no tolerance.
        Assert.Equal(Time.time * 0.01f, background.material.mainTextureOffset.x);
        Assert.Equal(new Vector3(5, 6, 0), anchored.position);
        // Width is 100 * 0.5 = 50 from the reference, and height is the anchored object's own 40 *
        // 0.5 = 20.
        Assert.Equal((50f, 20f), (anchored.sizeDelta.x, anchored.sizeDelta.y));
        Host.Step();
        // After another frame the height is still 20, not 10, so the factor is not applied again
        // to an already scaled height.
        Assert.Equal(20f, anchored.sizeDelta.y);
        // The expected angle is 360 - 2 * 1.01 * 0.1 * 10 * 2 = 355.96 degrees, checked to three
        // decimal places.
        Assert.Equal(360 - 2 * 1.01f * 0.1f * 10 * 2, spinner.transform.localEulerAngles.y, 3);
        drag.OnDown();
        // The pointer position is set between OnDown and OnDrag, so the drag has a movement to
        // measure.
        ControlFreak2.CF2Input.mousePosition = new Vector3(10, 0, 0);
        drag.OnDrag();
        Host.Step();
        // The drag adds 2 * 1.01 * 0.1 * 150 = 30.3 degrees, giving 355.96 - 30.3 = 325.66,
        // checked to two places.
        Assert.Equal(360 - 2 * 1.01f * 0.1f * 10 * 2 - 2 * 1.01f * 0.1f * 150, spinner.transform.localEulerAngles.y, 2);
        drag.OnUp();

        Assert.True(target.activeSelf);
        sync.gameObject.SetActive(false);
        Assert.False(target.activeSelf);
        image.enabled = false;
        Host.Step();
        // Both copies point at the same Image, so disabling it for one frame must disable the
        // image copy and the text copy.
        Assert.False(imageCopy.enabled || textCopy.enabled);

        setter.setPos = true;
        Host.Step();
        // The setter acts only once setPos is true, and it must move the scroll view and its
        // vertical scrollbar to 0.8.
        Assert.Equal((0.8f, 0.8f), (scroll.verticalNormalizedPosition, scroll.verticalScrollbar.value));
        slider.ChangeSliderPos();
        // The slider is the inverse of the scroll position: 1 - 0.8 = 0.2.
        Assert.Equal(0.2f, slider.slider.value, 3);
        slider.slider.value = 0.25f;
        slider.ChangeScrollPos();
        // The reverse holds too: a slider at 0.25 gives a scroll position of 1 - 0.25 = 0.75.
        Assert.Equal(0.75f, scroll.verticalNormalizedPosition);

        Host.Steps(4);
        // Four frames are not yet enough to fire the visible event.
        Assert.Equal(0, visible);
        Host.Steps(2);
        Assert.Equal(1, visible);
        Host.Steps(10);
        // Both components share one scrollbar, yet the count stays at 1 over ten more frames.
        Assert.Equal(1, visible);
        onEnable.gameObject.SetActive(false);
        onEnable.gameObject.SetActive(true);
        // The count is 2 after one disable and enable cycle, so the event fires on the first
        // enable and again on re-enable.
        Assert.Equal(2, enabled);
    }

    [Fact]
    public void EditorToolsRenameCardsAddGloryPointsAndFillEmptySlots()
    {
        CardInfo card = ScriptableObject.CreateInstance<CardInfo>();
        card.name = "CardEmber-3";
        card.itemOwner = Item("Ember");
        CardInfo odd = ScriptableObject.CreateInstance<CardInfo>();
        odd.name = "CardEmber-x";
        odd.itemOwner = Item("Ember");
        ChangeName rename = root.AddComponent<ChangeName>();
        rename.cards = new List<CardInfo> { card, odd };
        GameObject glory = Scene.Obj("GloryReward", root);
        glory.AddComponent<ClockManager>();
        glory.AddComponent<GloryRewardManager>().boosterPack = GuiManager.GetBoosterPackById("PackEpic");
        HackGetGloryPoints points = root.AddComponent<HackGetGloryPoints>();
        points.gloryPoints = 2;
        GameObject slot = Scene.Obj("Slot0", root);
        slot.AddComponent<ClockManager>();
        SlotManager slotManager = slot.AddComponent<SlotManager>();
        slotManager.slotId = "Slot0";
        HackGetBooster booster = root.AddComponent<HackGetBooster>();
        booster.booster = GuiManager.GetBoosterPackById("PackRare");
        Play();
        rename.work = points.getPoints = booster.getBooster = true;
        Host.Step();
        // The card whose name ends in a number gets its name as id, Epic rarity, the ULTIMATE type
        // and price 200.
        Assert.Equal(("CardEmber-3", CardInfo.Rarities.Epic, CardInfo.cardTypes.ULTIMATE, 200), (card.id, card.rarity, card.cardType, card.price));
        // The card whose suffix is not numeric keeps Common rarity and price 0.
        Assert.Equal((CardInfo.Rarities.Common, 0), (odd.rarity, odd.price));
        Assert.Equal(2, GloryRewardManager.instance.gloryPoints);
        Assert.Equal("PackRare", slotManager.boosterPackInfoId);
        // All three request flags must clear after one frame so the actions do not repeat.
        Assert.False(rename.work || points.getPoints || booster.getBooster);

        booster.booster = GuiManager.GetBoosterPackById("PackEpic");
        booster.getBooster = true;
        Host.Step();
        // The slot already holds PackRare, so the second request must not replace it.
        Assert.Equal("PackRare", slotManager.boosterPackInfoId);
    }
}
