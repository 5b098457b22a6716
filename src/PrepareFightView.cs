/*
 * Pre-fight intro that loads the player's and the opponent's portraits from Resources using their
 * fighter config records, and places them at x -250 and 250. On walk-in it starts the prepare
 * music and a coroutine. The coroutine slides the two portraits past each other to opposite sides,
 * waits, then asks the battle loader to enter the battle, switching to the empty view in its
 * callback.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PrepareFightView : View
{
    public Image p1Image;
    public Image p2Image;


    public override void Setup(ViewParams viewParams)
    {
        base.Setup(viewParams);
        ConfigFighterRecord p1 = ConfigDataManager.configFighter.records[SingletonMono<GameManager>.I.player];
        p1Image.sprite = Resources.Load<Sprite>(string.Format("UI/Intro/{0}", p1.image));
        ConfigFighterRecord p2 = ConfigDataManager.configFighter.records[SingletonMono<GameManager>.I.npc];
        p2Image.sprite = Resources.Load<Sprite>(string.Format("UI/Intro/{0}", p2.image));
        // Resetting the positions here makes each visit start the slide from the same layout.
        p1Image.GetComponent<RectTransform>().anchoredPosition = new Vector3(-250, 0);
        p2Image.GetComponent<RectTransform>().anchoredPosition = new Vector3(250, 0);
    }

    public override void WalkedIn()
    {
        base.WalkedIn();
        SingletonMono<AudioManager>.I.PlayMusic(MusicIndex.PREPARE);
        StartCoroutine(Effect());
    }

    public override bool PreWalkIn()
    {
        SingletonMono<UI2DManager>.I.ShowUI(UI2DManager.UI2D.ARCADE);
        return base.PreWalkIn();
    }

    public override void WalkedOut()
    {
        SingletonMono<AudioManager>.I.StopMusic();
    }

    IEnumerator Effect()
    {
        p1Image.GetComponent<RectTransform>().DOAnchorPosX(250, 1).SetEase(Ease.OutSine);
        yield return new WaitForSeconds(.5f);
        p2Image.GetComponent<RectTransform>().DOAnchorPosX(-250, 1).SetEase(Ease.OutSine);
        // About 3.5 scaled seconds pass from walk-in to EnterBattle, counting the 0.5 s wait
        // above.
        yield return new WaitForSeconds(3f);
        EnterBattle();
    }

    void EnterBattle()
    {
        SingletonMono<GlobalGUI>.I.loadBattle.EnterBattle(() =>
        {
            ViewManager.SwitchView(ViewIndex.EmptyView);
        });
    }
}
