/*
 * Runs the title screen. init clears the previous scene through the shared MainProcessCode and
 * creates the intro prefab. It also opens stages, resets the counters, and syncs the sound buttons
 * and title music. process is then called each frame to handle timers and button input. Start must
 * run before init, because every method reaches MainProcessCode through the static reference that
 * Start sets. All state lives in static fields, so every instance shares one intro object and one
 * set of counters.
 */
using UnityEngine;

public class IntroCode : MonoBehaviour
{
    public GameObject	prefabIntroBase;

    // BASE
    private static GameObject objectIntroBase;

    /// <summary>
    /// Counts up inputs on this screen; only the press that brings it to exactly 50 unlocks all
    /// stages, and init sets it back to 0.
    /// </summary>
    private static int	intro_count;
	/// <summary>
	/// The start button leads to the menu only while this is 0; init sets it to 0.
	/// </summary>
	private static int	intro_go_menu;
	/// <summary>
	/// While nonzero, process only counts this down and skips all input handling; it is set through
	/// setOpenRakutenTimer.
	/// </summary>
	private static float open_rakuten_timer;
    /// <summary>
    /// Seconds until the next checkRakuten call; it restarts at 5 after each call, dropping any
    /// overshoot.
    /// </summary>
    private static float check_rakuten_timer;

    // Use this for initialization
    void Start()
    {
        // Stored in a static field so init, process and the input handlers, which run later, can
        // reach the main controller.
        mainProcessCode = GameObject.Find("System/MainProcessCode").GetComponent<MainProcessCode>();
    }
    public void init()
    {
        int main_group = 0;
        int i = 0;

        // マップ切り替え
        mainProcessCode.destroyAll();
        mainProcessCode.main_state = mainProcessCode.STATE_INTRO;
        mainProcessCode.sub_state = 0;
        mainProcessCode.wait_timer = 0;

        // 作成
        objectIntroBase = GameObject.Instantiate(prefabIntroBase);

        // グループ#0だけ解放する
        i = 0;
        // Walks the stages in order, opening the first stage whose group equals i and then looking
        // for group i+1. With groups 0,0,1,1,2 it opens stages 0, 2 and 4. A stage already past
        // STAGE_LOCK is left unchanged but still advances i.
        for(main_group=0; main_group<DataCode.STAGE_MAX; ++main_group)
        {
            if( i == DataCode.getData_GROUP(main_group) )
            {
                if( mainProcessCode.data_clear[main_group] == DataCode.STAGE_LOCK )
                {
                    mainProcessCode.data_clear[main_group] = DataCode.STAGE_OPEN;
                }
                ++i;
            }
        }

        intro_count = 0;
		intro_go_menu = 0;
		open_rakuten_timer = 0;
        check_rakuten_timer = 5.0f;


        // 画面状態の表示
        setStatus();


        if (mainProcessCode.show_review == true)
        {
            mainProcessCode.showReview(true);
        }

        //!< サウンド
        if (SoundCode.checkBGM() != (int)SoundCode.BGM_INDEX.TITLE)
            SoundCode.playBGM((int)SoundCode.BGM_INDEX.TITLE, true);
    }
    void setStatus()
    {
        // Volume 1 shows the ON button and 0 shows the OFF button, so the visible button follows
        // the saved setting.
        if (mainProcessCode.data_volume == 1)
        {
            objectIntroBase.transform.Find("anim/base/INPUT_BUTTON_SOUND_ON").gameObject.SetActive(true);
            objectIntroBase.transform.Find("anim/base/INPUT_BUTTON_SOUND_OFF").gameObject.SetActive(false);
        }
        else
        {
            objectIntroBase.transform.Find("anim/base/INPUT_BUTTON_SOUND_ON").gameObject.SetActive(false);
            objectIntroBase.transform.Find("anim/base/INPUT_BUTTON_SOUND_OFF").gameObject.SetActive(true);
        }
    }
    public void destroy()
    {
        // The check lets destroy be called when no intro object exists.
        if (objectIntroBase != null)
        {
            Destroy(objectIntroBase);
            objectIntroBase = null;
            Resources.UnloadAsset(objectIntroBase);
        }
    }

    public void process()
    {
        // open_rakuten_timer
        if (open_rakuten_timer != 0)
        {
            // For example, setOpenRakutenTimer(2) at 60 frames per second reaches zero after about
            // 120 frames, then calls openRakuten once and clears the timer.
            open_rakuten_timer -= Time.deltaTime * 1.0f;

            if (open_rakuten_timer <= 0.0f)
            {
                open_rakuten_timer = 0;
                openRakuten();
            }
            // No button is read while the countdown runs, including on the frame it ends.
            return;
        }

        // check_rakuten_timer
        check_rakuten_timer -= Time.deltaTime * 1.0f;

        if (check_rakuten_timer <= 0.0f)
        {
            check_rakuten_timer = 5.0f;
            checkRakuten();
        }

        //================================================
        // 選択及び決定処理
        //================================================
        if (mainProcessCode.checkInput(InputCode.INPUT_BUTTON_START) == true && intro_go_menu == 0)
        {
            //!< サウンド
            SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
            mainProcessCode.setChangeState(mainProcessCode.STATE_MENU, 0);
        }
        if (mainProcessCode.checkInput(InputCode.INPUT_BUTTON_RAKUTEN) == true)
        {
            //!< サウンド
            SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
        }
        
        if (mainProcessCode.checkInput(InputCode.INPUT_BUTTON_REVIEW) == true)
        {
            //!< サウンド
            SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

            //------------------------------
            // レビュー動線
            //------------------------------
            mainProcessCode.reviewCall();
        }

        // Pressing ON mutes both BGM and SE, saves, and lets setStatus swap in the OFF button; the
        // OFF branch below does the reverse.
        if (mainProcessCode.checkInput(InputCode.INPUT_BUTTON_SOUND_ON))
        {
            //BGMの切り替え
            mainProcessCode.data_volume = 0;
            SoundCode.setBGMVolume(mainProcessCode.data_volume);
            SoundCode.setSEVolume(mainProcessCode.data_volume);
            //セーブ
            mainProcessCode.saveData();

            //表示変更
            setStatus();

            //!< サウンド
            SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
        }
        if (mainProcessCode.checkInput(InputCode.INPUT_BUTTON_SOUND_OFF))
        {
            //BGMの切り替え
            mainProcessCode.data_volume = 1;
            SoundCode.setBGMVolume(mainProcessCode.data_volume);
            SoundCode.setSEVolume(mainProcessCode.data_volume);
            //セーブ
            mainProcessCode.saveData();

            //表示変更
            setStatus();

            //!< サウンド
            SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
        }

        //================================================
        // 全ステージ解放処理
        //================================================
        if (mainProcessCode.checkInput(InputCode.INPUT_UP) == true)
        {
            intro_count++;
            Debug.Log("intro_count:" + intro_count);

            // Comparing with == rather than >= means the unlock and save happen only once per
            // init.
            if (intro_count == 50)
            {
                //!< サウンド
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

                //全ステージ解放
                mainProcessCode.debugSetAllClear();

                mainProcessCode.saveData();
            }
        }
        if (mainProcessCode.checkInput(InputCode.INPUT_BUTTON_PRIVACY))
        {
            //!< サウンド
            SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
            //------------------------------
            // プライバシーポリシー確認動線
            //------------------------------
            mainProcessCode.privacyCall();
        }
    }

	private void invoke_GOTO_MENU()
	{
		mainProcessCode.setChangeState(mainProcessCode.STATE_MENU, 0);
	}

	/// <summary>
	/// A positive time starts the countdown in process and 0 cancels it; a negative value fires on
	/// the next process call.
	/// </summary>
	public void setOpenRakutenTimer(float time)
	{
		open_rakuten_timer = time;
	}
	private void openRakuten()
    {
    }
    private void checkRakuten()
    {
    }

	private static MainProcessCode mainProcessCode = null;
}
