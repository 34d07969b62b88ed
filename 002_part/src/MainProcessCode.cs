using UnityEngine;

/// <summary>
/// The start of the game. Finds the screens and helpers under System, starts the settings
/// download and, once it is in, the ads and the title. Each frame it runs the current state's
/// process() and the state changes the screens ask for; it also keeps the saved progress, the ad
/// counters and the calls every screen shares.
/// </summary>
public class MainProcessCode : MonoBehaviour
{
    public int STATE_NULL = 0;
    public int STATE_INTRO = 1000;
    public int STATE_MENU = 2000;
    public int STATE_PLAY = 3000;
    public int STATE_MISS = 4000;
    public int STATE_SUCCESS = 5000;

    public int RECTANGLE_TYPE_NORMAL = 0;
    public int RECTANGLE_TYPE_COUNT_TRAP = 1;

    public int main_state;
    public int sub_state;
    public float wait_timer;

    // セーブデータ (one a row of the stage table)
    public int[] data_clear = new int[DataCode.DATA_TABLE.Length / DataCode.DATA_TABLE_ROW];
    public int[] data_hint = new int[DataCode.DATA_TABLE.Length / DataCode.DATA_TABLE_ROW];
    public int data_hint_count;
    public float data_volume = 1.0f;
    public int data_line_keyward;

    // 選択中のグループとステージ。first_index と max は setGroupData で決まる
    public int group_selected;
    public int stage_selected;
    public int first_index;
    public int max;

    public int ignore_count;
    public int[] interstitial_counts = new int[5];
    public bool interstitial_load = false;
    public bool show_review = false;

    private ConnectionCode connectionCode;
    private IntroCode introCode;
    private MenuCode menuCode;
    private PlayCode playCode;
    private MissCode missCode;
    private GameObject rectangleObject;
    private GameObject igaworksObject;
    private FirebaseAnalyticsCode firebaseAnalyticsCode;

    /// <summary>
    /// The state whose init() runs once wait_timer has run out; STATE_NULL when none waits.
    /// </summary>
    private int next_state;
    private int ui_button_code = -1;

    private int[] trap_counts = new int[5];
    private int trap_index;
    private float trap_timer;
    private int rectangle_count;

    void Start()
    {
        connectionCode = GameObject.Find("System/ConnectionCode").GetComponent<ConnectionCode>();
        introCode = GameObject.Find("System/IntroCode").GetComponent<IntroCode>();
        menuCode = GameObject.Find("System/MenuCode").GetComponent<MenuCode>();
        playCode = GameObject.Find("System/PlayCode").GetComponent<PlayCode>();
        missCode = GameObject.Find("System/MissCode").GetComponent<MissCode>();
        rectangleObject = GameObject.Find("AdMobMediumRectangleCode");
        igaworksObject = GameObject.Find("IgaworksAndroidInit");
        firebaseAnalyticsCode = GameObject.Find("FirebaseAnalyticsCode").GetComponent<FirebaseAnalyticsCode>();

        loadData();
        SoundCode.setBGMVolume(data_volume);
        SoundCode.setSEVolume(data_volume);

        main_state = STATE_NULL;
        next_state = STATE_NULL;
        connectionCode.startConnection();
    }

    void Update()
    {
        //================================================
        // 通信
        //================================================
        if (connectionCode.connection_status == connectionCode.CONNECTION_SUCCESS)
        {
            connectionCode.connectionNull();
            setConnectionSuccess();
        }
        else if (connectionCode.connection_status == connectionCode.CONNECTION_ERROR)
        {
            // 失敗したらもう一度
            connectionCode.connectionNull();
            connectionCode.startConnection();
        }

        //================================================
        // 状態毎の処理
        //================================================
        if (next_state != STATE_NULL)
        {
            wait_timer -= Time.deltaTime;
            if (wait_timer <= 0.0f)
            {
                int state = next_state;
                next_state = STATE_NULL;
                initState(state);
            }
        }
        else if (main_state == STATE_INTRO)
        {
            introCode.process();
        }
        else if (main_state == STATE_MENU)
        {
            menuCode.process();
        }
        else if (main_state == STATE_PLAY)
        {
            playCode.process();
        }
        else if (main_state == STATE_MISS)
        {
            missCode.process();
        }

        updateRectangle();

        // A reported button stays in InputCode until cleared, so it is handled in one frame only.
        InputCode.clearInput();
    }

    void setConnectionSuccess()
    {
        interstitial_counts[0] = DataCode.INTERSTITIAL_COUNT0;
        interstitial_counts[1] = DataCode.INTERSTITIAL_COUNT1;
        interstitial_counts[2] = DataCode.INTERSTITIAL_COUNT2;
        interstitial_counts[3] = DataCode.INTERSTITIAL_COUNT3;
        interstitial_counts[4] = DataCode.INTERSTITIAL_COUNT4;
        ignore_count = DataCode.IGNORE_COUNT;

        // バナー
        if (DataCode.USE_BANNER_IRON_SOURCE == 1 || DataCode.USE_INTERSTITIAL_IRON_SOURCE == 1)
        {
            GameObject.Find("IronSourceCode").SendMessage("init");
        }
        if (DataCode.USE_BANNER_IRON_SOURCE == 1)
        {
            GameObject.Find("IronSourceCode").SendMessage("banner_load");
            GameObject.Find("IronSourceCode").SendMessage("banner_show");
        }
        else
        {
            GameObject.Find("AdMobBannerCode").SendMessage("SetBanner");
            GameObject.Find("AdMobBannerCode").SendMessage("ShowBanner");
        }

        igaworksObject.SendMessage("init");

        setChangeState(STATE_INTRO, 0);
    }

    /// <summary>
    /// Runs the state's init() on a later frame: type 1 waits a moment first, type 0 does not.
    /// </summary>
    public void setChangeState(int state, int type)
    {
        next_state = state;
        wait_timer = 0.0f;
        if (type == 1)
        {
            wait_timer = 0.5f;
        }
    }

    void initState(int state)
    {
        if (state == STATE_INTRO)
        {
            introCode.init();
        }
        else if (state == STATE_MENU)
        {
            menuCode.init();
        }
        else if (state == STATE_PLAY)
        {
            playCode.init();
        }
        else if (state == STATE_MISS)
        {
            missCode.init();
        }
        else if (state == STATE_SUCCESS)
        {
            initSuccess();
        }
    }

    /// <summary>
    /// The stage is cleared: the next one of its group opens, all is saved, and the menu shows the
    /// new clear mark.
    /// </summary>
    void initSuccess()
    {
        int i = 0;
        int count = 0;
        int index = stage_selected + first_index;
        bool first_clear = data_clear[index] != DataCode.STAGE_CLEAR;

        main_state = STATE_SUCCESS;
        sub_state = 0;

        data_clear[index] = DataCode.STAGE_CLEAR;
        if (stage_selected + 1 < max && data_clear[index + 1] == DataCode.STAGE_LOCK)
        {
            data_clear[index + 1] = DataCode.STAGE_OPEN;
        }
        saveData();

        for (i = 0; i < DataCode.STAGE_MAX; i++)
        {
            if (data_clear[i] == DataCode.STAGE_CLEAR)
            {
                count++;
            }
        }
        if (first_clear)
        {
            // レビューを出すクリア数
            for (i = 0; i < DataCode.DIALOG_REVIEW_SHOWS.Length; i++)
            {
                if (DataCode.DIALOG_REVIEW_SHOWS[i] == count)
                {
                    show_review = true;
                }
            }
            if (count == 40)
            {
                igaworksObject.SendMessage("retention");
            }
        }

        setChangeState(STATE_MENU, 0);
    }

    public bool checkInput(int code)
    {
        return InputCode.input_status[0] == code || InputCode.input_status[1] == code;
    }

    public void setUIButtonInput(int code)
    {
        ui_button_code = code;
    }

    /// <summary>
    /// The code of the UI button clicked since the last call, or -1.
    /// </summary>
    public int checkUIButtonInput()
    {
        int ret = ui_button_code;
        ui_button_code = -1;
        return ret;
    }

    public void destroyAll()
    {
        introCode.destroy();
        menuCode.destroy();
        playCode.destroy();
        missCode.destroy();
    }

    /// <summary>
    /// first_index is the first stage of group g and max its count; the stages of a group stand
    /// together in the table.
    /// </summary>
    public void setGroupData(int g)
    {
        int i = 0;

        first_index = 0;
        max = 0;
        for (i = 0; i < DataCode.STAGE_MAX; i++)
        {
            if (DataCode.getData_GROUP(i) == g)
            {
                if (max == 0)
                {
                    first_index = i;
                }
                max++;
            }
        }
    }

    public void debugSetAllClear()
    {
        int i = 0;

        for (i = 0; i < DataCode.STAGE_MAX; i++)
        {
            data_clear[i] = DataCode.STAGE_CLEAR;
        }
    }

    //================================================
    // セーブ・ロード
    //================================================
    public void saveData()
    {
        PlayerPrefs.SetString("data_clear", string.Join(",", data_clear));
        PlayerPrefs.SetString("data_hint", string.Join(",", data_hint));
        PlayerPrefs.SetInt("data_hint_count", data_hint_count);
        PlayerPrefs.SetFloat("data_volume", data_volume);
        PlayerPrefs.SetInt("data_line_keyward", data_line_keyward);
        PlayerPrefs.Save();
    }

    void loadData()
    {
        loadArray(PlayerPrefs.GetString("data_clear", string.Empty), data_clear);
        loadArray(PlayerPrefs.GetString("data_hint", string.Empty), data_hint);
        data_hint_count = PlayerPrefs.GetInt("data_hint_count", 0);
        data_volume = PlayerPrefs.GetFloat("data_volume", 1.0f);
        data_line_keyward = PlayerPrefs.GetInt("data_line_keyward", 0);
    }

    void loadArray(string str, int[] data)
    {
        int i = 0;

        if (str == string.Empty)
        {
            return;
        }
        string[] s = str.Split(',');
        for (i = 0; i < s.Length && i < data.Length; i++)
        {
            data[i] = int.Parse(s[i]);
        }
    }

    //================================================
    // 外部への動線
    //================================================
    public void reviewCall()
    {
        Application.OpenURL(DataCode.ANDROID_REVIEW_URL);
    }

    public void privacyCall()
    {
        Application.OpenURL(DataCode.PRIVACY_URL);
    }

    /// <summary>
    /// Shares TWITTER_MESSAGE0..4 (by type) with the stage number; the picture can't go with it.
    /// </summary>
    public void shareCall(int type, int stage, string image)
    {
        string[] message = { DataCode.TWITTER_MESSAGE0, DataCode.TWITTER_MESSAGE1, DataCode.TWITTER_MESSAGE2, DataCode.TWITTER_MESSAGE3, DataCode.TWITTER_MESSAGE4 };

        Application.OpenURL("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString(message[type] + " STAGE" + (stage + 1)));
    }

    /// <summary>
    /// DIALOG_REVIEW_AUTO holds the dialog's five parts: message, title and the three labels.
    /// </summary>
    public void showReview(bool show)
    {
        show_review = false;
        if (show)
        {
            GameObject.Find("NativeDialogCode").SendMessage("showDialogReviewAuto", DataCode.DIALOG_REVIEW_AUTO);
        }
    }

    //================================================
    // 解析
    //================================================
    public void firebasePlayStage(int stage)
    {
        firebaseAnalyticsCode.AnalyticsSend("play_stage,stage," + stage);
    }

    void firebaseRectangle()
    {
        firebaseAnalyticsCode.AnalyticsSend("tap_rectangle,stage," + (stage_selected + first_index + 1));
    }

    void firebaseCountRectangle()
    {
        rectangle_count++;
        firebaseAnalyticsCode.AnalyticsSend("count_rectangle,count," + rectangle_count);
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            igaworksObject.SendMessage("suspend");
        }
        else
        {
            igaworksObject.SendMessage("resume");
        }
    }

    /// <summary>
    /// Plays the clip from its start.
    /// </summary>
    public void setAnimation(Animation anim, string clip)
    {
        anim.Stop();
        anim.Play(clip);
    }

    //================================================
    // レクタングル (0,1: 下 2,3: 中央)
    //================================================
    public void initRectangle()
    {
        int i = 0;

        for (i = 0; i < 4; i++)
        {
            rectangleObject.SendMessage("DestroyMediumRectangle", i);
            rectangleObject.SendMessage("SetMediumRectangle", i);
        }
    }

    /// <summary>
    /// RECTANGLE_TYPE_NORMAL shows slot index. RECTANGLE_TYPE_COUNT_TRAP shows, on every
    /// TRAP_COUNT&lt;index&gt;-th call, the centred slot index + 2 for time seconds and then slot
    /// index; on the other calls slot index at once.
    /// </summary>
    public void showRectangle(int type, float time, int index)
    {
        int[] trap_count = { DataCode.TRAP_COUNT0, DataCode.TRAP_COUNT1, DataCode.TRAP_COUNT2, DataCode.TRAP_COUNT3, DataCode.TRAP_COUNT4 };

        if (type == RECTANGLE_TYPE_COUNT_TRAP)
        {
            trap_counts[index]++;
            if (trap_counts[index] >= trap_count[index])
            {
                trap_counts[index] = 0;
                trap_index = index;
                trap_timer = time;
                rectangleObject.SendMessage("ShowMediumRectangle", index + 2);
                return;
            }
        }
        rectangleObject.SendMessage("ShowMediumRectangle", index);
    }

    void updateRectangle()
    {
        if (trap_timer > 0.0f)
        {
            trap_timer -= Time.deltaTime;
            if (trap_timer <= 0.0f)
            {
                rectangleObject.SendMessage("HideMediumRectangle", trap_index + 2);
                rectangleObject.SendMessage("ShowMediumRectangle", trap_index);
            }
        }
    }

    public void hideRectangle()
    {
        int i = 0;

        trap_timer = 0.0f;
        for (i = 0; i < 4; i++)
        {
            rectangleObject.SendMessage("HideMediumRectangle", i);
        }
    }

    //================================================
    // インタースティシャル
    //================================================
    /// <summary>
    /// The interstitial covers the screen's shown popup, which closes without its animation.
    /// </summary>
    public void showedInterstitial(GameObject screen)
    {
        screen.transform.Find("popupShow").gameObject.SetActive(false);
    }

    /// <summary>
    /// ironSource's word that the interstitial closed; the next one has to be loaded.
    /// </summary>
    void setInterstitialClose(int n)
    {
        Debug.Log("interstitial close:" + n);
        interstitial_load = false;
    }
}
