/*
 * Holds the game's settings and stage data as public static fields, so any script can read them
 * without an instance. Each field starts with a built-in value, and ConnectionCode.setData
 * replaces any field whose name appears as a top-level JSON key: scalars by conversion,
 * DIALOG_REVIEW_SHOWS in place, and DATA_TABLE as a flat string grid. The getData_ methods read
 * that grid one stage and column at a time, and Start blanks it when the component starts.
 */
using UnityEngine;

public class DataCode : MonoBehaviour
{
    /// <summary>
    /// Static initializers run in text order, so DATA_TABLE and CHANGE_IMAGE_NAME_TO_ID are sized
    /// from the 60 here (60 × 24 = 1440 cells for DATA_TABLE); a later value from JSON does not
    /// resize them.
    /// </summary>
    public static int STAGE_MAX = 60;                            //基本はJSONが書きかわるが、なくなるときにこの定数が利用されるので残しておく。
    /// <summary>
    /// Cells per stage, and the stride used by every getter and by setData; each DataCodeRow offset
    /// must stay below it, or a read lands in the next stage's block.
    /// </summary>
    public static int DATA_TABLE_ROW = 24;                       //ある程度決定している。

    /// <summary>
    /// Stage states are plain ints, which JSON keys with the same names can replace.
    /// </summary>
    public static int STAGE_LOCK = 0;
    public static int STAGE_OPEN = 1;
    public static int STAGE_CLEAR = 2;

    public static int SIRIES_MAX = 4;
    public static int CPE_STAGE_ID = -1;
    public static int Rectangle_On = 1;

    /// <summary>
    /// These defaults apply until a download supplies strings under the same field names.
    /// </summary>
    public static string IOS_REVIEW_URL = "http://www.yahoo.ne.jp";  //文字列のデフォルトの値
    public static string ANDROID_REVIEW_URL = "http://www.goo.ne.jp";//文字列のデフォルトの値
    public static string PRIVACY_URL = "https://www.msn.com/ja-jp";  //文字列のデフォルトの値

    /// <summary>
    /// Each numbered field is its own key and must be set from a single JSON number; a JSON array
    /// here makes setData throw and return false.
    /// </summary>
    public static int TRAP_COUNT0 = 2;                               //ほぼ基本値
    public static int TRAP_COUNT1 = 2;                               //ほぼ基本値
    public static int TRAP_COUNT2 = 2;                               //ほぼ基本値
    public static int TRAP_COUNT3 = 2;                               //ほぼ基本値
    public static int TRAP_COUNT4 = 2;                               //ほぼ基本値

    public static float TRAP_TIME0 = 0.5f;                           //ほぼ基本値
    public static float TRAP_TIME1 = 0.5f;                           //ほぼ基本値
    public static float TRAP_TIME2 = 0.5f;                           //ほぼ基本値
    public static float TRAP_TIME3 = 0.5f;                           //ほぼ基本値
    public static float TRAP_TIME4 = 0.5f;                           //ほぼ基本値

    public static int INTERSTITIAL_COUNT0 = 3;                       //ほぼ基本値
    public static int INTERSTITIAL_COUNT1 = 3;                       //ほぼ基本値
    public static int INTERSTITIAL_COUNT2 = 3;                       //ほぼ基本値
    public static int INTERSTITIAL_COUNT3 = 3;                       //ほぼ基本値
    public static int INTERSTITIAL_COUNT4 = 3;                       //ほぼ基本値

    /// <summary>
    /// Holds ten zeros until setData copies JSON values into this same array; the length stays 10
    /// whatever the JSON holds.
    /// </summary>
    public static int[] DIALOG_REVIEW_SHOWS = new int[10];           //Jsonをそのまま読みだした数字

    public static string LOCAL_PUSH_SHORT = "全部解けた？";        //ローカルプッシュに見せる文字列２通
    public static string LOCAL_PUSH_LONG = "全部解けた？";         //ローカルプッシュに見せる文字列２通

    public static string TWITTER_MESSAGE0 = "やったね！.1";        //ツイッターの呟き１通目
    public static string TWITTER_MESSAGE1 = "やったね！.2";        //ツイッターの呟き２通目
    public static string TWITTER_MESSAGE2 = "やったね！.3";        //ツイッターの呟き３通目
    public static string TWITTER_MESSAGE3 = "やったね！.4";        //ツイッターの呟き４通目
    public static string TWITTER_MESSAGE4 = "やったね！.5";        //ツイッターの呟き５通目

    public static string DIALOG_REVIEW_AUTO = string.Empty;          //レポートを一発で出すか連続してはいけないのか

    public static int QA_USE_MAX = 6;                                //Q&Aアイキャッチの見せる限界数
    public static int IGNORE_COUNT = 5;                              //download disappear チャレンジ回数
    public static float IGNORE_TIMER = 0.0f;                         //download disappear プレイ時間
    public static int REVIEW_HINT_COUNT = 0;                         //レビューヒントを使い始めるタイミング
    public static string DIALOG_REVIEW_HINT = string.Empty;          //レビューを一番最初に出す文字
    public static int OFF_TRAP = 0;                                  //トラップを起こすか


    public static string LINE_APP_NAME = string.Empty;               //URLスキームのキーワード
    public static string LINE_KEYWARD = string.Empty;                //L字のURL

    public static int USE_RECTANGLE2 = 0;                            //スクエア２つ使うか
    public static int USE_LINE = 0;                                  //L字広告を使うか
    public static int USE_RAKUTEN = 0;                               //楽天バナー使うか
    /// <summary>
    /// Kept as strings: a JSON number such as 1.2 is converted to the text "1.2" under invariant
    /// culture.
    /// </summary>
    public static string NORMAL_RECTANGLE_PERCENT = string.Empty;    //rectangle1.0%
    public static string TRAP_RECTANGLE_PERCENT = string.Empty;      //rectangle1.2%

    public static int USE_BANNER_IRON_SOURCE = 0;                    //IronSourceバナーを使うか
    public static int USE_INTERSTITIAL_IRON_SOURCE = 0;              //IronSourceインタースティシャルを使うか

    //////////追加
    //10行1列の問題の文章
    public static string[] DATA_TABLE = new string[STAGE_MAX * DATA_TABLE_ROW];
    //1行10列の問題の文章はxmlから取得
    public static string[] CHANGE_IMAGE_NAME_TO_ID = new string[STAGE_MAX];

    /// <summary>
    /// Current question texts, filled by ConnectionCode.setQA and emptied by clearQA.
    /// </summary>
    public static string DATA_QA_MES = string.Empty;
    public static string DATA_QA_YES = string.Empty;
    public static string DATA_QA_NO = string.Empty;

    /// <summary>
    /// Reads the cell at index × DATA_TABLE_ROW plus the column's DataCodeRow offset, so index 2
    /// looks within cells 48 to 71; int.Parse throws on an empty or non-integer cell, so this needs
    /// loaded data for that stage.
    /// </summary>
    public static int getData_STAGE_ID(int index)
    {
        return int.Parse(DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.STAGE_ID]);
    }
    /// <summary>
    /// String getters return the cell text as stored: empty when the column was missing from that
    /// JSON row or nothing has loaded yet; an index outside 0 to 59 throws.
    /// </summary>
    public static string getData_STAGE_NAME(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.STAGE_NAME];
    }
    public static int getData_GROUP(int index)
    {
        return int.Parse(DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.GROUP]);
    }
    public static string getData_QUEST_IMG_ID(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.QUEST_IMG_ID];
    }
    public static string getData_QUEST_MES(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.QUEST_MES];
    }
    public static string getData_ANS_MES(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.ANS_MES];
    }
    public static string getData_HINT_MES(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.HINT_MES];
    }
    public static string getData_HINT_MES_2(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.HINT_MES_2];
    }
    public static string getData_ANS_IMG_ID(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.ANS_IMG_ID];
    }
    public static string getData_WORD(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.WORD];
    }
    /// <summary>
    /// W0 to W13 are fourteen columns read the same way.
    /// </summary>
    public static string getData_W0(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.W0];
    }
    public static string getData_W1(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.W1];
    }
    public static string getData_W2(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.W2];
    }
    public static string getData_W3(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.W3];
    }
    public static string getData_W4(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.W4];
    }
    public static string getData_W5(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.W5];
    }
    public static string getData_W6(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.W6];
    }
    public static string getData_W7(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.W7];
    }
    public static string getData_W8(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.W8];
    }
    public static string getData_W9(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.W9];
    }
    public static string getData_W10(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.W10];
    }
    public static string getData_W11(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.W11];
    }
    public static string getData_W12(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.W12];
    }
    public static string getData_W13(int index)
    {
        return DATA_TABLE[index * DATA_TABLE_ROW + (int)DataCodeRow.W13];
    }

    /// <summary>
    /// Sets every cell to an empty string, so the string getters return empty rather than null
    /// before any data arrives.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < STAGE_MAX * DATA_TABLE_ROW; i++)
        {
            DataCode.DATA_TABLE[i] = string.Empty;
        }
    }
}
