/*
 * Plays the game end to end through GameTest: each test starts the scene on the data file, with
 * settings rewritten where given, then taps buttons, menu cells and letter tiles through Player.
 * It checks four things: the screen dump, the game's public fields, the saved progress file and
 * the lines the scripts print. Statics such as DataCode stay alive from test to test, so every
 * test begins with Start, which reloads the data file and rebuilds the scene before anything is
 * read.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, played as the player would.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartUpFillsDataCodeStartsTheAdsAndOpensTheTitle()
    {
        MainProcessCode main = Start();

        Assert.Equal("state: INTRO", State);
        Assert.Equal("リンゴ", DataCode.getData_WORD(0));
        Assert.Equal(new[] { 1, 5, 0 }, DataCode.DIALOG_REVIEW_SHOWS.Take(3));
        // On fresh progress, stage 1 is open and stage 2 is locked. Index 5, the first after the
        // five stages the menu shows in cells 0 to 4, also starts open.
        Assert.Equal(new[] { DataCode.STAGE_OPEN, DataCode.STAGE_LOCK }, main.data_clear.Take(2));
        Assert.Equal(DataCode.STAGE_OPEN, main.data_clear[5]);
        Assert.Contains("[AdMob] 320x50 ad ca-app-pub-3940256099942544/6300978111 shown at Bottom", Output);
        Assert.Contains("[Igaworks] init", Output);
        Assert.Contains("[Igaworks] user " + SystemInfo.deviceUniqueIdentifier, Output);
        Assert.Equal((int)SoundCode.BGM_INDEX.TITLE, SoundCode.checkBGM());
    }

    [Fact]
    public void TitleTogglesAndSavesTheSoundOpensPagesAndTheMenu()
    {
        MainProcessCode main = Start();

        // SOUND_ON is the button shown while sound is on. Tapping it sets data_volume to 0, saves
        // it at once as the string "0" and puts SOUND_OFF in its place.
        Tap("SOUND_ON");
        Assert.Equal(0, main.data_volume);
        Assert.Contains("\"data_volume\":\"0\"", Saved);
        Assert.Contains("INPUT_BUTTON_SOUND_OFF", Screen);
        Tap("SOUND_OFF");
        Assert.Contains("\"data_volume\":\"1\"", Saved);

        // Both pages open in one call, and the assertion needs their two lines adjacent: REVIEW's
        // link is printed first, with nothing between.
        Tap("REVIEW", "PRIVACY");
        Assert.Contains("[OpenURL] market://details?id=com.example.wordpuzzle\n[OpenURL] https://www.example.com/privacy", Output);

        Tap("START");
        Assert.Equal("state: MENU", State);
    }

    [Fact]
    public void FiftyTapsOnTheTitleClearEveryStage()
    {
        MainProcessCode main = Start();

        // Forty-nine taps on empty space change nothing; stage 1 is still only open.
        for (int i = 0; i < 49; i++) Player.TapEmpty();
        Assert.Equal(DataCode.STAGE_OPEN, main.data_clear[0]);

        // The fiftieth tap marks every stage up to STAGE_MAX as cleared and saves it, so the
        // stored list begins with eight 2s.
        Player.TapEmpty();
        Assert.All(main.data_clear.Take(DataCode.STAGE_MAX), v => Assert.Equal(DataCode.STAGE_CLEAR, v));
        Assert.Contains("\"data_clear\":\"2,2,2,2,2,2,2,2", Saved);
    }

    [Fact]
    public void MenuListsTheGroupsStagesAndPlaysOnlyAnOpenOne()
    {
        Start();
        Tap("START");

        string screen = Screen;
        Assert.Contains("cell 0: STAGE1 くだもの open\ncell 1: STAGE2 どうぶつ locked", screen);
        Assert.Contains("cell 4: STAGE5 てんき locked", screen);
        Assert.DoesNotContain("cell 5", screen);
        Assert.Contains("number_bg/text = 0/5", screen);

        // A tap on a locked cell is ignored and the state stays MENU. An open cell starts play and
        // logs the stage 1-based, so cell 0 is stage=1.
        Player.Cell(1);
        Assert.Equal("state: MENU", State);

        Player.Cell(0);
        Assert.Equal("state: PLAY", State);
        Assert.Contains("[Firebase] event play_stage stage=1", Output);

        // The first BACK leaves play for the menu, and the second leaves the menu for the title.
        Tap("BACK", "BACK");
        Assert.Equal("state: INTRO", State);
    }

    [Fact]
    public void SpellingFillsTheSlotsTakesLettersBackAndChecksTheAnswer()
    {
        Start();
        Tap("START");
        Player.Cell(0);
        Assert.Contains("picture: Images/illust/q000", Screen);

        // Tile 4 holds リ and tile 0 holds ン, and they fill slots 0 and 1 in tap order. Tapping a
        // filled slot empties only that slot, so ン stays in slot 1, and リ goes back onto tile 4.
        Spell(4, 0);
        Assert.Contains("SHOW_WORD0[リ] INPUT_BUTTON_SHOW_WORD1[ン] INPUT_BUTTON_SHOW_WORD2[] INPUT_BUTTON_INPUT_WORD1[", Screen);
        Tap("SHOW_WORD0");
        Assert.Contains("SHOW_WORD0[] INPUT_BUTTON_SHOW_WORD1[ン]", Screen);
        Assert.Contains("INPUT_WORD4[リ]", Screen);

        Spell(1, 2);
        // Once all three slots are full, no tile button is listed.
        Assert.DoesNotContain("INPUT_WORD", Screen);
        // YES only asks for confirmation in popupCheck, and NO1 closes it without judging. YES
        // then YES1 confirms, and these wrong letters give MISS.
        Tap("YES");
        Assert.Contains("popup: popupCheck", Screen);
        Tap("NO1");
        Assert.DoesNotContain("popupCheck", Screen);

        Tap("YES", "YES1");
        Assert.Equal("state: MISS", State);
    }

    [Fact]
    public void HintTwoBehindTheSurveyGateOpensAfterTheSurveyAndIsRemembered()
    {
        // With REVIEW_HINT_COUNT rewritten to 0, the second hint asks for the survey on its first
        // use.
        MainProcessCode main = Start("REVIEW_HINT_COUNT=0");
        Tap("START");
        Player.Cell(0);

        Tap("HINT1");
        Assert.Contains("popupHint1/anim/base/Canvas/Text = 赤くて丸い果物です", Screen);
        Tap("CLOSE", "HINT2");
        Assert.Contains("popupHintCheck/anim/base/Canvas/Text = アンケートに答えると ヒントを見ることができます！", Screen);

        Tap("YES");
        Assert.Contains("popupQA/anim/base/Canvas/Text = " + DataCode.DATA_QA_MES + "\n", Screen);
        Assert.EndsWith("か？", DataCode.DATA_QA_MES);
        Assert.Contains("[AdMob] 300x250 ad ca-app-pub-3940256099942544/6300978111 shown at (30, 370)", Output);
        Survey();
        Assert.Contains("[AdMob] interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID loaded", Output);
        Assert.Contains("popupHint2/anim/base/Canvas/Text = 三文字です", Screen);
        // Finishing the survey opens hint 2 and saves stage 1's hint flag as 1.
        Assert.Contains("\"data_hint\":\"1,0,", Saved);

        Tap("CLOSE", "HINT2");
        Assert.Contains("popup: popupHint2", Screen);
        // Opening hint 2 again shows it directly, without the survey, and data_hint_count stays 0.
        Assert.Equal(0, main.data_hint_count);
    }

    [Fact]
    public void ConfigPopupSetsTheSoundReviewsSharesAndBackLeaves()
    {
        MainProcessCode main = Start();
        Tap("START");
        Player.Cell(0);

        // The config popup's sound button behaves as on the title: volume 0, saved at once, and
        // the OFF button shown.
        Tap("CONFIG", "SOUND_ON");
        Assert.Equal(0, main.data_volume);
        Assert.Contains("\"data_volume\":\"0\"", Saved);
        Assert.Contains("INPUT_BUTTON_SOUND_OFF", Screen);

        Tap("REVIEW", "SHARE");
        Assert.Contains("[OpenURL] market://details?id=com.example.wordpuzzle\n[OpenURL] https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString("ことばパズルを解いたよ！ STAGE1"), Output);

        Tap("CLOSE", "BACK");
        Assert.Equal("state: MENU", State);
    }

    [Fact]
    public void SuccessClearsTheStageOpensTheNextAndTheMenuShowsIt()
    {
        MainProcessCode main = Start();
        Tap("START");
        Player.Cell(0);

        // Tiles 4, 0 and 7 spell リンゴ, the first stage's word. Confirming it clears stage 1, opens
        // stage 2 and returns to the menu, saved as 2,1,0.
        Spell(4, 0, 7);
        Tap("YES", "YES1");

        Assert.Equal("state: MENU", State);
        Assert.Equal(new[] { DataCode.STAGE_CLEAR, DataCode.STAGE_OPEN, DataCode.STAGE_LOCK }, main.data_clear.Take(3));
        Assert.Contains("\"data_clear\":\"2,1,0,", Saved);
        // One frame passes before the cells and the cleared count are read back from the screen.
        Player.Frames(1);
        Assert.Contains("cell 0: STAGE1 くだもの cleared\ncell 1: STAGE2 どうぶつ open", Screen);
        Assert.Contains("number_bg/text = 1/5", Screen);
    }

    [Fact]
    public void MissShowsAnInterstitialEverySecondCloseSharesRetriesAndGoesHome()
    {
        MainProcessCode main = Start();
        Miss();
        // The first miss's CLOSE shows no interstitial. After a retry, the second miss's CLOSE
        // shows one and resets interstitial_counts[0] to INTERSTITIAL_COUNT0.
        Assert.Contains("popup: popupShow", Screen);

        Tap("CLOSE");
        Assert.DoesNotContain("interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID shown", Output);
        Tap("SHARE");
        Assert.Contains("[OpenURL] https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString("ことばパズルに挑戦中！ STAGE1"), Output);

        Tap("RETRY");
        Assert.Equal("state: PLAY", State);
        // Splitting on the event text gives one more piece than the number of matches: two plays
        // give three pieces, so 2.
        Assert.Equal(2, Output.Split("play_stage stage=1").Length - 1);
        Spell(1, 2, 3);
        Tap("YES", "YES1", "CLOSE");
        Assert.Contains("[AdMob] interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID shown, then closed", Output);
        Assert.DoesNotContain("popupShow", Screen);
        Assert.Equal(DataCode.INTERSTITIAL_COUNT0, main.interstitial_counts[0]);

        Tap("HOME");
        Assert.Equal("state: MENU", State);
    }

    [Fact]
    public void MissAnswerThroughTheSurveyClearsTheStage()
    {
        MainProcessCode main = Start();
        Miss();

        // ANSWER, then YES, opens the survey. Finishing it clears the missed stage, and the menu
        // appears after one more frame.
        Tap("CLOSE", "ANSWER", "YES");
        Survey();
        Player.Frames(1);

        Assert.Equal("state: MENU", State);
        Assert.Equal(DataCode.STAGE_CLEAR, main.data_clear[0]);
    }

    [Fact]
    public void IronSourceTakesBannerAndInterstitialWhereTheSettingsSaySo()
    {
        // Both settings are rewritten before start. The other network's 320x50 banner is then
        // never printed, and the interstitial after the second miss comes from the switched
        // network.
        MainProcessCode main = Start("USE_BANNER_IRON_SOURCE=1", "USE_INTERSTITIAL_IRON_SOURCE=1");
        Assert.Contains("[ironSource] init test-iron-key banner interstitial rewardedvideo", Output);
        Assert.Contains("[ironSource] banner shown", Output);
        Assert.DoesNotContain("320x50", Output);

        Miss();
        Tap("CLOSE", "RETRY");
        Spell(1, 2, 3);
        Tap("YES", "YES1", "CLOSE");

        Assert.Contains("[ironSource] interstitial shown, then closed\ninterstitial close:1", Output);
        // After the switched interstitial closes, interstitial_load is false again.
        Assert.False(main.interstitial_load);
    }

    [Fact]
    public void RectangleTapIsReportedToAnalytics()
    {
        Start();
        Miss();

        // AdTap finds the rectangle ad shown after the miss. It logs a tap event for the stage and
        // a running tap count, starting at 1.
        Assert.True(Player.AdTap());

        Assert.Contains("[Firebase] event tap_rectangle stage=1\n[Firebase] event count_rectangle count=1", Output);
    }

    [Fact]
    public void AnalyticsAndAttributionFollowStartPauseAndResume()
    {
        Start();
        Assert.Contains("[Tenjin] connect YOUR_TENJIN_API_KEY", Output);

        // Pausing ends the session without a new connect: exactly one connect line exists, so
        // skipping the first split piece leaves one.
        Engine.Pause(true);
        Assert.Contains("[Igaworks] session end", Output);
        Assert.DoesNotContain("session start", Output);
        Assert.Single(Output.Split("[Tenjin] connect").Skip(1));

        // Resuming starts the session, resumes live ops and connects again, giving two connect
        // lines.
        Engine.Pause(false);
        Assert.Contains("[Igaworks] session start\n[Igaworks] live ops resume", Output);
        Assert.Equal(2, Output.Split("[Tenjin] connect").Length - 1);

        // AnalyticsSend splits its text on commas into event name, key and value:
        // "stage_clear,level,3" becomes event stage_clear level=3.
        GameObject.Find("FirebaseAnalyticsCode").GetComponent<FirebaseAnalyticsCode>().AnalyticsSend("stage_clear,level,3");
        Assert.Contains("[Firebase] event stage_clear level=3", Output);
    }

    [Fact]
    public void ReviewDialogIsDueAfterTheFirstClearAndItsAnswerCanOpenTheStore()
    {
        Start();
        UnityEngine.Object.Destroy(DialogManager.Instance.gameObject); // as a scene change may; a new one takes its place
        Tap("START");
        Player.Cell(0);
        Spell(4, 0, 7);
        // After the first clear, BACK from the menu reaches the title, where the review dialog is
        // due.
        Tap("YES", "YES1", "BACK");

        Assert.Contains("dialog: レビューのお願い: ことばパズルを楽しんでいますか？ [yes: あとで] [no: レビューする]", Screen);
        // Choosing the dialog's "no" button, labelled レビューする, opens the store page last and closes
        // the dialog.
        Player.Dialog(false);
        Assert.EndsWith("[OpenURL] market://details?id=com.example.wordpuzzle\n", Output);
        Assert.DoesNotContain("dialog:", Screen);
    }

    [Fact]
    public void ProgressIsKeptAcrossRestarts()
    {
        Start();
        Tap("SOUND_ON", "START");
        Player.Cell(0);
        Tap("HINT2", "CLOSE");
        Spell(4, 0, 7);
        Tap("YES", "YES1");

        MainProcessCode main = Start();

        Assert.Equal(new[] { DataCode.STAGE_CLEAR, DataCode.STAGE_OPEN }, main.data_clear.Take(2));
        Assert.Equal(1, main.data_hint[0]);
        Assert.Equal(1, main.data_hint_count);
        Assert.Equal(0, main.data_volume);
        Assert.Contains("INPUT_BUTTON_SOUND_OFF", Screen);
    }

    [Fact]
    public void InputGivesAButtonOnlyWhenPressedAndReleasedOnIt()
    {
        Start();
        Camera camera = GameObject.Find("System/Main Camera").GetComponent<Camera>();
        Vector2 start = camera.WorldToScreenPoint(GameObject.Find("INPUT_BUTTON_START").transform.position);
        Vector2 review = camera.WorldToScreenPoint(GameObject.Find("INPUT_BUTTON_REVIEW").transform.position);

        // A press on START released over REVIEW fires neither button; the settle frames let any
        // delayed reaction show.
        Engine.Frame(new Touch { phase = TouchPhase.Began, position = start });
        Engine.Frame(new Touch { phase = TouchPhase.Ended, position = review });
        Player.Frames(Player.Settle);
        Assert.Equal("state: INTRO", State);
        Assert.DoesNotContain("[OpenURL]", Output);

        // Press and release on the same button taps it and opens the menu.
        Engine.Frame(new Touch { phase = TouchPhase.Began, position = start });
        Engine.Frame(new Touch { phase = TouchPhase.Ended, position = start });
        Player.Frames(Player.Settle);
        Assert.Equal("state: MENU", State);
    }

    [Fact]
    public void CameraSizeFitsTheScreensAspect()
    {
        Start();

        float size = GameObject.Find("System/Main Camera").GetComponent<Camera>().orthographicSize;

        // At 1080x1920 the aspect is 0.5625, so the size is 5 × 0.5633803 / 0.5625 ≈ 5.0078. The
        // wider 1536x2048 screen keeps size 5.
        Assert.Equal(5 * 0.5633803f / (1080f / 1920f), size, 4);

        UnityEngine.Screen.width = 1536;
        UnityEngine.Screen.height = 2048;
        Start();
        // The default screen is restored at once, because the engine's statics outlive this test.
        UnityEngine.Screen.width = 1080;
        UnityEngine.Screen.height = 1920;
        Assert.Equal(5, GameObject.Find("System/Main Camera").GetComponent<Camera>().orthographicSize);
    }

    [Fact]
    public void PluginInterstitialLoadsShowsDismissesAndIsReleased()
    {
        Start();
        GameObject go = GameObject.Find("ZucksAdNetworkInterstitial");
        ZucksAdNetwork.ZucksAdNetworkInterstitial zucks = go.GetComponent<ZucksAdNetwork.ZucksAdNetworkInterstitial>();
        string events = string.Empty;
        zucks.OnShowFailAd += (sender, args) => events += ReferenceEquals(sender, zucks) + " fail ";
        zucks.OnReceiveAd += (sender, args) => events += ReferenceEquals(sender, zucks) + " receive ";
        zucks.OnShowAd += (sender, args) => events += ReferenceEquals(sender, zucks) + " show ";
        zucks.OnDismissAd += (sender, args) => events += ReferenceEquals(sender, zucks) + " dismiss ";

        // Show before Load fails. After Load, the events arrive in order: receive, show, dismiss.
        // Each one passes the component itself as sender.
        zucks.Show();
        zucks.Load();
        zucks.Show();
        zucks.Dismiss();
        Assert.Equal("True fail True receive True show True dismiss ", events);
        Assert.Contains("[Zucks] interstitial load, frame test-frame, engine stand-in, plug-in 2.1.11", Output);

        ZucksAdNetwork.ZucksAdNetworkLog.Show();
        ZucksAdNetwork.ZucksAdNetworkLog.Hide();
        Assert.Contains("[Zucks] log shown\n[Zucks] log hidden", Output);

        // Destroying the object releases the interstitial as its last printed line.
        UnityEngine.Object.Destroy(go);
        Assert.EndsWith("[Zucks] interstitial released\n", Output);
    }
}
