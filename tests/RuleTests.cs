/*
 * These xunit facts drive the game through the GameTest harness. Each one writes the prefs or
 * master data file, starts the scene, taps named buttons and cells, and then checks the printed
 * State, Screen, Output and Saved text or the fields of MainProcessCode. The files are written
 * before Start, so the scene reads them when it loads.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void DownloadErrorsAreTriedAgainUntilTheDataIsRead()
    {
        // With the data file gone, the first frame's load fails. The scene tries again on each
        // frame, so bad JSON next gives a data error and copying master finally reaches INTRO.
        File.Delete(data);
        Scene.Build(new Uri(data).AbsoluteUri, prefs);
        Player.Frames(1);
        Assert.Equal("state: NULL", State);
        Assert.Contains("www error:", Output);

        File.WriteAllText(data, "{ not json");
        Player.Frames(1);
        Assert.Equal("state: NULL", State);
        Assert.Contains("data error:", Output);

        File.Copy(master, data, true);
        Player.Frames(1);
        Assert.Equal("state: INTRO", State);
    }

    [Fact]
    public void GroupDataGivesEachGroupsFirstStageAndCount()
    {
        MainProcessCode main = Start();

        // Group 0 starts at stage 0 and holds 5 stages, so group 1 starts at index 0 + 5 = 5 and
        // holds 3 stages.
        main.setGroupData(0);
        Assert.Equal((0, 5), (main.first_index, main.max));
        main.setGroupData(1);
        Assert.Equal((5, 3), (main.first_index, main.max));
    }

    [Fact]
    public void AClearOpensOnlyALockedNextStage()
    {
        // Clearing stage 0 turns its 1 into 2. Stage 1 was already 2 and stays 2, and stage 2
        // stays 0.
        File.WriteAllText(prefs, "{\"data_clear\":\"1,2,0,0,1,1,0,0\"}");
        MainProcessCode main = Start();
        Tap("START");
        Player.Cell(0);
        Spell(4, 0, 7);
        Tap("YES", "YES1");
        Assert.Equal(new[] { 2, 2, 0 }, main.data_clear.Take(3));
    }

    [Fact]
    public void TheFortiethClearReportsRetention()
    {
        JsonNode master = JsonNode.Parse(File.ReadAllText(GameTest.master));
        JsonArray rows = new JsonArray();
        // Each of the 41 rows copies the first table row, so the same spelling clears any stage.
        for (int i = 0; i < 41; i++)
        {
            JsonNode row = JsonNode.Parse(master["DATA_TABLE"][0].ToJsonString());
            row["STAGE_ID"] = i;
            rows.Add(row);
        }
        master["DATA_TABLE"] = rows;
        master["STAGE_MAX"] = 41;
        // The prefs hold 38 cleared stages and then two open ones. Clearing cell 38 makes 39
        // clears and sends no report, and clearing cell 39 makes the fortieth.
        File.WriteAllText(prefs, "{\"data_clear\":\"" + string.Concat(Enumerable.Repeat("2,", 38)) + "1,1\"}");
        StartOn(master.ToJsonString());
        Tap("START");

        Player.Cell(38);
        Spell(4, 0, 7);
        Tap("YES", "YES1");
        Assert.DoesNotContain("retention", Output);

        Player.Cell(39);
        Spell(4, 0, 7);
        Tap("YES", "YES1");
        Assert.Contains("[Igaworks] retention 40clear", Output);
    }

    [Fact]
    public void HintTwoIsFreeWhileTheFreeCountLastsThenGated()
    {
        // Two open stages let the second hint be tried on a fresh stage once the first use is
        // spent.
        File.WriteAllText(prefs, "{\"data_clear\":\"1,1\"}");
        MainProcessCode main = Start();
        Tap("START");
        Player.Cell(0);

        Tap("HINT2");
        Assert.Contains("popup: popupHint2", Screen);
        Assert.Equal(1, main.data_hint_count);
        // The count is saved right after the free hint is used.
        Assert.Contains("\"data_hint_count\":\"1\"", Saved);

        Tap("CLOSE", "BACK");
        Player.Cell(1);
        Tap("HINT2");
        Assert.Contains("popup: popupHintCheck", Screen);
        // With the free count gone, the check popup shows instead and stage 1's hint flag stays 0.
        Assert.Equal(0, main.data_hint[1]);
    }

    [Fact]
    public void CountTrapShowsTheCentredRectangleOnEveryThirdAnswerForItsTime()
    {
        Start("REVIEW_HINT_COUNT=0", "QA_USE_MAX=4");
        Tap("START");
        Player.Cell(0);
        Tap("HINT2", "YES", "YES", "NEXT", "YES", "NEXT");
        Assert.DoesNotContain("(30, 195)", Output);

        Player.Tap("INPUT_BUTTON_YES");
        Assert.Contains("shown at (30, 195)\n[AdMob] 300x250 ad at (30, 195) hidden\n[AdMob] 300x250 ad ca-app-pub-3940256099942544/6300978111 shown at (30, 370)", Output);
    }

    [Fact]
    public void SecondNoTakesNothingBackFromAnEmptySlot()
    {
        Start();
        Tap("START");
        Player.Cell(0);

        // After two letters are placed, the first NO returns the second letter to key 4 and the
        // second NO leaves slot 0 filled.
        Spell(0, 4);
        Tap("NO", "NO");

        Assert.Contains("SHOW_WORD0[ン] INPUT_BUTTON_SHOW_WORD1[] INPUT_BUTTON_SHOW_WORD2[] INPUT_BUTTON_INPUT_WORD1[", Screen);
        Assert.Contains("INPUT_WORD4[リ]", Screen);
    }

    [Fact]
    public void LineKeywordWrongThenRightClearsTheStageAndIsRemembered()
    {
        MainProcessCode main = Start("USE_LINE=1");
        // Failing the stage first is what leads to the answer popup, which offers the keyword
        // path.
        Miss();
        Tap("CLOSE", "ANSWER", "LINE_LINK");
        Assert.Contains("popupLine2/anim/base/text = @example0000", Screen);
        Tap("LINE_COPY");
        Assert.Equal("@example0000", UniClipboard.text);
        Assert.Contains("dialog: コピーしました。 [OK]", Screen);
        // The copy dialog has to be closed before the next button can be tapped.
        Player.Dialog(true);
        Tap("LINE_KEYGET");
        Assert.Contains("[OpenURL] https://line.me/R/ti/p/%40example0000", Output);

        Tap("LINE_CLOSE");
        Player.Type("ちがう");
        Tap("LINE_COMPLETE");
        Assert.Contains("popup: popupLineError", Screen);
        Tap("CLOSE");
        Player.Type("ことば");
        Tap("LINE_COMPLETE");
        // One frame lets the clear move the state to MENU.
        Player.Frames(1);
        Assert.Equal("state: MENU", State);
        Assert.Equal(DataCode.STAGE_CLEAR, main.data_clear[0]);
        Assert.Contains("\"data_line_keyward\":\"1\"", Saved);

        // Once the keyword is remembered, a later clear through ANSWER shows no ad.
        Player.Cell(1);
        Spell(0, 1);
        Tap("YES", "YES1", "CLOSE", "ANSWER");
        Player.Frames(1);
        Assert.Equal(DataCode.STAGE_CLEAR, main.data_clear[1]);
        Assert.DoesNotContain("ad: 300x250", Screen);
    }
}
