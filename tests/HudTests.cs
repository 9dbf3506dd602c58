/*
 * Checks the in-game tutorial guide and the timed HUD pieces, such as notices, head-shot sprite,
 * muzzle flash, wall holes and coin animation. Tests build the objects each piece needs with
 * Scenes.Obj or Scenes.Label, call the piece, then step time and check what is shown or destroyed.
 */
using UnityEngine;
using Xunit;

/// <summary>The guide and the HUD pieces of a game scene.</summary>
public class HudTests : GameTest
{
	[Fact]
	public void GuideGoesOnceBothHalvesAreDone()
	{
		Level level = Play(1, 1);
		level.guideOk = false;
		GameObject guide = Scenes.Obj("Guide", null, typeof(Guide));
		guide.tag = "Guide";
		foreach (string part in new[] { "leftBackGround", "LabelLeft", "rightBackGround", "LabelRight" })
		{
			Scenes.Obj(part, guide.transform);
		}
		// The left label is removed only on the next frame, and the guide stays until both halves
		// are done.
		guide.GetComponent<Guide>().DeleteLeft();
		Assert.NotNull(guide.transform.Find("LabelLeft"));
		Engine.Frame();
		Assert.Null(guide.transform.Find("LabelLeft"));
		Assert.NotNull(guide.transform.Find("LabelRight"));
		Assert.False(level.guideOk);

		guide.GetComponent<Guide>().DeleteRight();
		Engine.Frame();
		// The right half completes the guide: the object goes, guideOk turns true, and showGuide
		// is saved as 0.
		Assert.True(guide == null);
		Assert.True(level.guideOk);
		Assert.Equal(0, PlayerPrefs.GetInt("showGuide", 1));
	}

	[Fact]
	public void TimedPiecesHideAfterTheirTime()
	{
		Play(1, 1);
		Notice notice = Scenes.Label("Notice", null, typeof(Notice)).GetComponent<Notice>();
		notice.Show("You get M16A2");
		headShoot head = Find<headShoot>("HeadShoot");
		head.OneShow();
		GameObject flash = Scenes.Obj("Flash", null, typeof(MeshRenderer), typeof(EnemyGunEffect));
		GameObject hole = Scenes.Obj("WallHole", null, typeof(WallHole));
		Engine.Frame();
		// The flash starts hidden and shows only when OneShow is called.
		Assert.False(flash.GetComponent<MeshRenderer>().enabled);
		flash.GetComponent<EnemyGunEffect>().OneShow();
		Assert.True(flash.GetComponent<MeshRenderer>().enabled);
		Assert.True(notice.GetComponent<UILabel>().enabled);
		Assert.Equal("You get M16A2", notice.GetComponent<UILabel>().text);

		Engine.Run(0.2f);
		// Each piece has its own lifetime. The flash goes within 0.2 s and the notice by 1.2 s.
		// The head-shot sprite goes between 1.2 and 1.7 s, and the wall hole between 1.7 and 4.2
		// s.
		Assert.False(flash.GetComponent<MeshRenderer>().enabled);
		Assert.True(head.GetComponent<UISprite>().enabled);
		Engine.Run(1f);
		Assert.False(notice.GetComponent<UILabel>().enabled);
		Assert.True(head.GetComponent<UISprite>().enabled);
		Engine.Run(0.5f);
		Assert.False(head.GetComponent<UISprite>().enabled);
		Assert.True(hole != null);
		Engine.Run(2.5f);
		Assert.True(hole == null);
	}

	[Fact]
	public void CoinRisesThenRefreshesTheCoinLabel()
	{
		Play(1, 1);
		UILabel coins = Scenes.Label("LabelCoin", null);
		Coin1000 coin = Scenes.Label("Coin1000", null, typeof(Coin1000)).GetComponent<Coin1000>();
		coin.transform.localPosition = new Vector3(320, -255, 0);
		PlayerPrefs.SetInt("money", 1500);
		Engine.Frame();
		coin.theStart();
		Engine.Run(2f);
		Assert.True(coin.GetComponent<UILabel>().enabled);
		// The coin label is still rising after 2 s, and the money label has not been refreshed
		// yet.
		Assert.Equal("", coins.text);
		Engine.Run(2f);
		Assert.False(coin.GetComponent<UILabel>().enabled);
		// Once finished, the coin hides, returns to y -255 and writes the saved 1500 into the
		// money label.
		Assert.Equal(-255, coin.transform.localPosition.y);
		Assert.Equal("1500", coins.text);
	}

	[Fact]
	public void ScoreLabelPutsANamedCopyUnderThePanel()
	{
		Play(1, 1);
		ScoreLabel.theScoreLabel.Show(new Vector3(0, 1.7f, 10), "l3");
		Transform label = GameObject.Find("l3").transform;
		Assert.Same(GameObject.Find("Panel").transform, label.parent);
		// The world point (0, 1.7, 10) lands at the panel's origin, and only one copy named l3
		// exists.
		Assert.Equal(0, label.localPosition.x, 3);
		Assert.Equal(0, label.localPosition.y, 3);
		Assert.Equal(1, Count("l3"));
	}

	[Fact]
	public void AmmoLabelsFollowTheSelectedGun()
	{
		Play(1, 1);
		GameObject gun = GameObject.Find("M1911");
		gun.GetComponent<GunScript>().ammoLeft = 7;
		gun.SendMessage("UpdateAmmo");
		// The labels change only for the selected gun.
		Assert.Equal("", Text("ThisClipNum"));
		gun.SendMessage("SelectWeapon");
		gun.SendMessage("UpdateAmmo");
		gun.GetComponent<AmmoDisplayMy>().AddClips(2);
		Assert.Equal("7", Text("ThisClipNum"));
		// The total shows 5 once 2 clips are added.
		Assert.Equal("/5", Text("TotalNum"));
		gun.SendMessage("DeselectWeapon");
		Assert.Equal("", Text("ThisClipNum"));
		Assert.Equal("", Text("TotalNum"));
	}

	[Fact]
	public void ButtonsAppearTogether()
	{
		Play(1, 1);
		GameObject next = Scenes.Obj("Next");
		next.SetActive(false);
		ButtonsDelayAppear appear = Scenes.Obj("Buttons", null, typeof(ButtonsDelayAppear)).GetComponent<ButtonsDelayAppear>();
		appear.theButtons = new[] { next };
		// AppearButtons activates every listed button at once.
		appear.AppearButtons();
		Assert.True(next.activeSelf);
	}
}
