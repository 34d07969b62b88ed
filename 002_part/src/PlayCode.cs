/*
 * Runs the play screen of a word-assembly puzzle. The player taps letter tiles from an input row
 * of up to 14 into a row of up to 7 answer slots, and once every slot is filled can submit the
 * assembled string to be compared with the stage's answer. init builds the screen from a prefab
 * and resets state, and each later call to process handles one round of input. That input goes
 * either to the first popup whose flag is set or, when none is open, to the board. All state sits
 * in static fields, and every stage lookup uses stage_selected + first_index on the main process
 * object. Submitting schedules invoke_CHECK_ANSWER, which switches the main state to success or
 * miss.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayCode : MonoBehaviour
{
    /// <summary>
    /// Found once in Start and shared by all static state; init, process and every helper
    /// dereference them, so Start must have run before init is called.
    /// </summary>
    private static MainProcessCode mainProcessCode = null;
    private static ConnectionCode connectionCode = null;

    public GameObject prefabPlayBase;
    private static GameObject objectPlayBase = null;

    /// <summary>
    /// WORD_SHOW_MAX sizes the slot arrays and matches the SHOW_WORD0..6 buttons; WORD_INPUT_MAX
    /// matches the fourteen getDataWord cases and INPUT_WORD0..13 buttons.
    /// </summary>
    private static int WORD_SHOW_MAX = 7;
    private static int WORD_INPUT_MAX = 14;

    /// <summary>
    /// Status markers stored in the slot and tile arrays; the code only ever compares against these
    /// two values, never counts with them.
    /// </summary>
    private static int WORD_USE = 0;
    private static int WORD_UNUSE = 1000;

    /// <summary>
    /// Popup flags. process tests them in a fixed else-if order (config, hint check, hint 1, hint
    /// 2, questionnaire, questionnaire result, confirm), so only the first true one receives input,
    /// and board input is read only when all are false.
    /// </summary>
    private static bool popupConfig = false;
    private static bool popupHintCheck = false;
    private static bool popupHint1 = false;
    private static bool popupHint2 = false;
    private static bool popupQA = false;
    private static bool popupQANext = false;
    private static bool popupCheck = false;
    /// <summary>
    /// Set by checkFix to true exactly when every answer slot holds a tile.
    /// </summary>
    private static bool fix = false;
    /// <summary>
    /// Chooses both the message in setStatusPopupHintCheck and the action taken on YES: 0 opens the
    /// questionnaire, 1 calls review, 2 calls share; process itself only assigns 0.
    /// </summary>
    private static int hint_type = 0;

    /// <summary>
    /// Number of active slots, equal to the answer string's length; show_word_last_index is the
    /// slot filled most recently and drives the NO-button undo.
    /// </summary>
    private static int show_word_max = 0;
    private static int show_word_last_index = 0;
    /// <summary>
    /// show_word_index holds which input tile sits in each slot; 0 means both "tile 0" and "empty",
    /// so show_word_status must be checked before trusting it.
    /// </summary>
    private static int[] show_word_status = new int[WORD_SHOW_MAX];
    private static int[] show_word_index = new int[WORD_SHOW_MAX];

    /// <summary>
    /// Count of non-empty input tiles; a tile's status becomes WORD_USE while it sits in a slot and
    /// back to WORD_UNUSE when returned.
    /// </summary>
    private static int input_word_max = 0;
    private static int[] input_word_status = new int[WORD_INPUT_MAX];

    /// <summary>
    /// qa_count is how many questions have been answered in the current questionnaire run;
    /// qa_select records the last answer, 0 for yes and 1 for no.
    /// </summary>
    private static int qa_count = 0;
    private static int qa_select = 0;

    void Start ()
    {
        // Absolute hierarchy paths; if either object is missing, GetComponent on the null result
        // throws here.
        mainProcessCode = GameObject.Find ("System/MainProcessCode").GetComponent<MainProcessCode> ();
        connectionCode = GameObject.Find ("System/ConnectionCode").GetComponent<ConnectionCode> ();
    }

    public void init()
    {
        int base_index = 0;
        int val_1 = 0;
        int val_2 = 0;
        float val_3 = 0;
        string val_str = string.Empty;

        mainProcessCode.destroyAll();
        
        // Switches the main state machine to play and zeroes its sub-state and timer so the play
        // logic starts from its first step.
        mainProcessCode.main_state = mainProcessCode.STATE_PLAY;
        mainProcessCode.sub_state = 0;
        mainProcessCode.wait_timer = 0.0f;

        objectPlayBase = Instantiate(prefabPlayBase);

        // Every popup is switched on once here; after this they are opened and closed only through
        // popup_in/popup_out style animations plus the matching static flag, never through
        // SetActive.
        objectPlayBase.transform.Find("popupConfig").gameObject.SetActive(true);
        objectPlayBase.transform.Find("popupHint1").gameObject.SetActive(true);
        objectPlayBase.transform.Find("popupHint2").gameObject.SetActive(true);
        objectPlayBase.transform.Find("popupHintCheck").gameObject.SetActive(true);
        objectPlayBase.transform.Find("popupQA").gameObject.SetActive(true);
        objectPlayBase.transform.Find("popupQANext").gameObject.SetActive(true);
        objectPlayBase.transform.Find("popupCheck").gameObject.SetActive(true);

        // The flags are static and survive a previous play, so they are cleared for each new
        // screen.
        popupConfig = false;
        popupHintCheck = false;
        popupHint1 = false;
        popupHint2 = false;
        popupQA = false;
        popupQANext = false;
        popupCheck = false;

        // Runs before initPlay and setStatus, which both read DataCode by the stage index.
        mainProcessCode.setGroupData(mainProcessCode.group_selected);

        initPlay();
        setStatus();
    }

    private void setStatus()
    {
        int base_index = 0;
        int val_1 = 0;
        int val_2 = 0;
        float val_3 = 0;
        string val_str = string.Empty;

        // The stage image id picks a sprite from Resources under Images/illust; if no such sprite
        // exists Resources.Load returns null and the renderer shows nothing.
        val_str = DataCode.getData_QUEST_IMG_ID(mainProcessCode.stage_selected + mainProcessCode.first_index);
        objectPlayBase.transform.Find("anim/base/question_sprite").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Images/illust/" + val_str);

        // Both hint texts are filled at start, so opening either hint popup later only has to play
        // its animation.
        objectPlayBase.transform.Find("popupHint1/anim/base/Canvas/Text").gameObject.GetComponent<UnityEngine.UI.Text>().text = DataCode.getData_HINT_MES(mainProcessCode.stage_selected + mainProcessCode.first_index);
        objectPlayBase.transform.Find("popupHint2/anim/base/Canvas/Text").gameObject.GetComponent<UnityEngine.UI.Text>().text = DataCode.getData_HINT_MES_2(mainProcessCode.stage_selected + mainProcessCode.first_index);

    }

    /// <summary>
    /// Shows the ON button when data_volume is exactly 1 and OFF otherwise; process only ever
    /// writes 0 or 1, so the two cases cover it. Tapping ON mutes, so ON visible means sound is
    /// currently on.
    /// </summary>
    private void setStatusPopupConfig()
    {
        if(mainProcessCode.data_volume == 1)
        {
            objectPlayBase.transform.Find("popupConfig/anim/base/INPUT_BUTTON_SOUND_ON").gameObject.SetActive(true);
            objectPlayBase.transform.Find("popupConfig/anim/base/INPUT_BUTTON_SOUND_OFF").gameObject.SetActive(false);
        }
        else
        {
            objectPlayBase.transform.Find("popupConfig/anim/base/INPUT_BUTTON_SOUND_ON").gameObject.SetActive(false);
            objectPlayBase.transform.Find("popupConfig/anim/base/INPUT_BUTTON_SOUND_OFF").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Fills the hint-check popup text for the current hint_type; any value outside 0..2 leaves the
    /// text empty.
    /// </summary>
    private void setStatusPopupHintCheck()
    {
        int base_index = 0;
        int val_1 = 0;
        int val_2 = 0;
        float val_3 = 0;
        string val_str = string.Empty;

        val_str = string.Empty;
        if(hint_type == 0)
        {
            val_str = "アンケートに答えると\nヒントを見ることができます！";
        }
        if(hint_type == 1)
        {
            val_str = "レビューするとヒントを見ることができます。";
        }
        if(hint_type == 2)
        {
            val_str = "シェアするとヒントを見ることができます。";
        }

        objectPlayBase.transform.Find("popupHintCheck/anim/base/Canvas/Text").gameObject.GetComponent<UnityEngine.UI.Text>().text = val_str;
    }

    /// <summary>
    /// Prepares one questionnaire question. The counter shows the next question number, e.g.
    /// qa_count 0 with QA_USE_MAX 3 reads "1/3".
    /// </summary>
    private void setStatusPopupQA()
    {
        int base_index = 0;

        objectPlayBase.transform.Find("popupQA/anim/base/text_count").gameObject.GetComponent<TextMesh>().text = (qa_count + 1) + "/" + DataCode.QA_USE_MAX;
        // Random.Range with int arguments excludes the upper bound, so the question index is 0 to
        // 359.
        base_index = Random.Range(0, 360);
        connectionCode.setQA(base_index);
        // The texts are read right after setQA, so they show whatever DataCode's QA fields hold at
        // that moment.
        objectPlayBase.transform.Find("popupQA/anim/base/Canvas/Text").gameObject.GetComponent<UnityEngine.UI.Text>().text = DataCode.DATA_QA_MES;
        objectPlayBase.transform.Find("popupQA/anim/base/text_yes").gameObject.GetComponent<TextMesh>().text = DataCode.DATA_QA_YES;
        objectPlayBase.transform.Find("popupQA/anim/base/text_no").gameObject.GetComponent<TextMesh>().text = DataCode.DATA_QA_NO;
    }
    
    /// <summary>
    /// Fills the result popup after an answer: it echoes the chosen answer and, once qa_count has
    /// reached QA_USE_MAX, swaps the NEXT button for END and the prompt for a thank-you line.
    /// </summary>
    private void setStatusPopupQANext()
    {
        if(qa_select == 0)
        {
            objectPlayBase.transform.Find("popupQANext/anim/base/text").gameObject.GetComponent<TextMesh>().text = DataCode.DATA_QA_YES;
        }
        if(qa_select == 1)
        {
            objectPlayBase.transform.Find("popupQANext/anim/base/text").gameObject.GetComponent<TextMesh>().text = DataCode.DATA_QA_NO;
        }
        if(qa_count >= DataCode.QA_USE_MAX)
        {
            objectPlayBase.transform.Find("popupQANext/anim/base/INPUT_BUTTON_NEXT").gameObject.SetActive(false);
            objectPlayBase.transform.Find("popupQANext/anim/base/INPUT_BUTTON_END").gameObject.SetActive(true);
            objectPlayBase.transform.Find("popupQANext/anim/base/text_sub").gameObject.GetComponent<TextMesh>().text = "アンケートにご協力頂き\nありがとうございました！";
        }
        else
        {
            objectPlayBase.transform.Find("popupQANext/anim/base/INPUT_BUTTON_NEXT").gameObject.SetActive(true);
            objectPlayBase.transform.Find("popupQANext/anim/base/INPUT_BUTTON_END").gameObject.SetActive(false);
            objectPlayBase.transform.Find("popupQANext/anim/base/text_sub").gameObject.GetComponent<TextMesh>().text = "次の質問をお答えください！";
        }

        // Loads an interstitial ad only while interstitial_load is false and then sets it true, so
        // repeated answers do not reload; USE_INTERSTITIAL_IRON_SOURCE picks which ad object gets
        // the message.
        if(mainProcessCode.interstitial_load == false)
        {
            if(DataCode.USE_INTERSTITIAL_IRON_SOURCE == 0)
            {
                GameObject.Find("AdMobInterstitialCode").SendMessage("DestroyInterstitial");
                GameObject.Find("AdMobInterstitialCode").SendMessage("LoadInterstitial");
                mainProcessCode.interstitial_load = true;
            }
            else
            {
                GameObject.Find("IronSourceCode").SendMessage("interstitial_load");
                mainProcessCode.interstitial_load = true;
            }
        }
    }

    /// <summary>
    /// Guarded on null, so calling it again after the screen is gone does nothing.
    /// </summary>
    public void destroy()
    {
        if(objectPlayBase != null)
        {
            Object.Destroy(objectPlayBase);
            objectPlayBase = null;
            Resources.UnloadAsset(objectPlayBase);
        }
    }

    /// <summary>
    /// Resets the board for the current stage: clears the fix state, sizes and centres the answer
    /// slots, and lays out the input tiles.
    /// </summary>
    private void initPlay()
    {
        int base_index = 0;
        int val_1 = 0;
        int val_2 = 0;
        float val_3 = 0;
        string val_str = string.Empty;

        fix = false;
        objectPlayBase.transform.Find("anim/base/show_base").gameObject.SetActive(true);
        objectPlayBase.transform.Find("anim/base/input_base").gameObject.SetActive(true);
        objectPlayBase.transform.Find("anim/base/fix_base").gameObject.SetActive(false);

        Debug.Log("#ss:" + mainProcessCode.stage_selected);
        Debug.Log("#fi:" + mainProcessCode.first_index);
        // The answer's character count becomes the slot count; it must be at most WORD_SHOW_MAX or
        // the reset loop below writes past the 7-element arrays.
        val_1 = DataCode.getData_WORD(mainProcessCode.stage_selected + mainProcessCode.first_index).Length;
        show_word_max = val_1;

        base_index = 0;
        while(base_index < show_word_max)
        {
            show_word_status[base_index] = WORD_UNUSE;
            show_word_index[base_index] = 0;
            base_index++;
        }

        // Shifts the slot row left by 0.375 per slot beyond the first to keep it centred, e.g. 4
        // letters give -1.125 and 1 letter gives 0.
        val_3 = (float)((0 - (0.25 * (0.5 * 3) * (val_1 - 1))));
        objectPlayBase.transform.Find("anim/base/show_base").transform.localPosition = new Vector3(val_3, objectPlayBase.transform.Find("anim/base/show_base").transform.localPosition.y, objectPlayBase.transform.Find("anim/base/show_base").transform.localPosition.z);

        // All seven slot texts are cleared, and only the first show_word_max slot buttons stay
        // active.
        base_index = 0;
        while(base_index < WORD_SHOW_MAX)
        {
            objectPlayBase.transform.Find("anim/base/show_base/INPUT_BUTTON_SHOW_WORD" + base_index + "/text").gameObject.GetComponent<TextMesh>().text = string.Empty;
            if(base_index >= val_1)
            {
                objectPlayBase.transform.Find("anim/base/show_base/INPUT_BUTTON_SHOW_WORD" + base_index).gameObject.SetActive(false);
            }
            else
            {
                objectPlayBase.transform.Find("anim/base/show_base/INPUT_BUTTON_SHOW_WORD" + base_index).gameObject.SetActive(true);
            }
            base_index++;
        }

        val_1 = 0;
        base_index = 0;
        // A tile with an empty word is hidden; each non-empty tile is shown with its text and
        // counted into input_word_max.
        while(base_index < WORD_INPUT_MAX)
        {
            val_str = getDataWord(base_index);
            if(val_str == string.Empty)
            {
                objectPlayBase.transform.Find("anim/base/input_base/INPUT_BUTTON_INPUT_WORD" + base_index).gameObject.SetActive(false);
            }
            else
            {
                val_1++;
                objectPlayBase.transform.Find("anim/base/input_base/INPUT_BUTTON_INPUT_WORD" + base_index).gameObject.SetActive(true);
                objectPlayBase.transform.Find("anim/base/input_base/INPUT_BUTTON_INPUT_WORD" + base_index + "/text").gameObject.GetComponent<TextMesh>().text = val_str;
            }
            base_index++;
        }
        input_word_max = val_1;

        // Only the first input_word_max statuses are reset, so this relies on the non-empty tiles
        // being the lowest-numbered ones.
        base_index = 0;
        while(base_index < input_word_max)
        {
            input_word_status[base_index] = WORD_UNUSE;
            base_index++;
        }
    }

    /// <summary>
    /// Maps a tile number 0..13 to that tile's word for the current stage; any other number returns
    /// an empty string.
    /// </summary>
    private string getDataWord(int index)
    {
        int base_index = 0;
        int val_1 = 0;
        int val_2 = 0;
        float val_3 = 0;
        string val_str = string.Empty;

        val_str = string.Empty;
        switch(index)
        {
            case 0 : val_str = DataCode.getData_W0(mainProcessCode.stage_selected + mainProcessCode.first_index); break;
            case 1 : val_str = DataCode.getData_W1(mainProcessCode.stage_selected + mainProcessCode.first_index); break;
            case 2 : val_str = DataCode.getData_W2(mainProcessCode.stage_selected + mainProcessCode.first_index); break;
            case 3 : val_str = DataCode.getData_W3(mainProcessCode.stage_selected + mainProcessCode.first_index); break;
            case 4 : val_str = DataCode.getData_W4(mainProcessCode.stage_selected + mainProcessCode.first_index); break;
            case 5 : val_str = DataCode.getData_W5(mainProcessCode.stage_selected + mainProcessCode.first_index); break;
            case 6 : val_str = DataCode.getData_W6(mainProcessCode.stage_selected + mainProcessCode.first_index); break;
            case 7 : val_str = DataCode.getData_W7(mainProcessCode.stage_selected + mainProcessCode.first_index); break;
            case 8 : val_str = DataCode.getData_W8(mainProcessCode.stage_selected + mainProcessCode.first_index); break;
            case 9 : val_str = DataCode.getData_W9(mainProcessCode.stage_selected + mainProcessCode.first_index); break;
            case 10 : val_str = DataCode.getData_W10(mainProcessCode.stage_selected + mainProcessCode.first_index); break;
            case 11 : val_str = DataCode.getData_W11(mainProcessCode.stage_selected + mainProcessCode.first_index); break;
            case 12 : val_str = DataCode.getData_W12(mainProcessCode.stage_selected + mainProcessCode.first_index); break;
            case 13 : val_str = DataCode.getData_W13(mainProcessCode.stage_selected + mainProcessCode.first_index); break;
        }

        return val_str;
    }

    /// <summary>
    /// Moves tile index into the lowest-numbered empty slot, not the slot after the last one
    /// filled; with slots [used, empty, used] it lands in slot 1. If no slot is empty nothing
    /// changes and the tile stays visible.
    /// </summary>
    private void setInputToShowWord(int index)
    {
        int base_index = 0;
        int val_1 = 0;
        int val_2 = 0;
        float val_3 = 0;
        string val_str = string.Empty;

        val_str = getDataWord(index);

        base_index = 0;
        while(base_index < show_word_max)
        {
            if(show_word_status[base_index] == WORD_UNUSE)
            {
                show_word_status[base_index] = WORD_USE;
                show_word_index[base_index] = index;
                objectPlayBase.transform.Find("anim/base/show_base/INPUT_BUTTON_SHOW_WORD" + base_index + "/text").gameObject.GetComponent<TextMesh>().text = val_str;

                // The tile is marked used and hidden in the same step so that it cannot be placed
                // twice.
                input_word_status[index] = WORD_USE;
                objectPlayBase.transform.Find("anim/base/input_base/INPUT_BUTTON_INPUT_WORD" + index).gameObject.SetActive(false);

                show_word_last_index = base_index;
                break;
            }

            base_index++;
        }
    }

    /// <summary>
    /// Returns the tile in slot index to the input row and empties the slot. The caller must make
    /// sure the slot is in use, because an empty slot's recorded tile is 0.
    /// </summary>
    private void setShowToInputWord(int index)
    {
        int base_index = 0;
        int val_1 = 0;
        int val_2 = 0;
        float val_3 = 0;

        val_1 = show_word_index[index];

        input_word_status[val_1] = WORD_UNUSE;
        objectPlayBase.transform.Find("anim/base/input_base/INPUT_BUTTON_INPUT_WORD" + val_1).gameObject.SetActive(true);

        show_word_status[index] = WORD_UNUSE;
        show_word_index[index] = 0;
        objectPlayBase.transform.Find("anim/base/show_base/INPUT_BUTTON_SHOW_WORD" + index + "/text").gameObject.GetComponent<TextMesh>().text = string.Empty;
    }

    /// <summary>
    /// Counts filled slots after every move; when all are filled the input row is swapped for
    /// fix_base, and emptying any slot swaps them back.
    /// </summary>
    private void checkFix()
    {
        int base_index = 0;
        int val_1 = 0;
        int val_2 = 0;

        base_index = 0;
        while(base_index < show_word_max)
        {
            if(show_word_status[base_index] == WORD_USE)
            {
                val_1++;
            }
            base_index++;
        }

        if(val_1 == show_word_max)
        {
            fix = true;
            objectPlayBase.transform.Find("anim/base/input_base").gameObject.SetActive(false);
            objectPlayBase.transform.Find("anim/base/fix_base").gameObject.SetActive(true);
        }
        else
        {
            fix = false;
            objectPlayBase.transform.Find("anim/base/input_base").gameObject.SetActive(true);
            objectPlayBase.transform.Find("anim/base/fix_base").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Concatenates the tiles' words in slot order and compares the result with the stage answer,
    /// e.g. slots holding "C","A","T" give "CAT". Because strings are compared rather than tile
    /// numbers, two tiles with the same letter are interchangeable.
    /// </summary>
    private bool checkAnswer()
    {
        int base_index = 0;
        string val_str = string.Empty;
        bool ret = false;

        base_index = 0;
        while(base_index < show_word_max)
        {
            val_str = val_str + getDataWord(show_word_index[base_index]);
            base_index++;
        }

        if(val_str == DataCode.getData_WORD(mainProcessCode.stage_selected + mainProcessCode.first_index))
        {
            ret = true;
        }

        return ret;
    }

    /// <summary>
    /// Handles one round of input: exactly one popup branch when any popup flag is set, otherwise
    /// all board actions in the order written.
    /// </summary>
    public void process()
    {
        int base_index = 0;
        int val_1 = 0;
        int val_2 = 0;
        float val_3 = 0;
        string val_str = string.Empty;

        if(popupConfig == true)
        {
            //-------------------------------------------------
            // ★ポップアップのコンフィグ
            //-------------------------------------------------
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_CLOSE) == true)
            {
                // Clearing the flag before the out-animation returns input to the board on the
                // next call.
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
                popupConfig = false;
                mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupConfig/anim").GetComponent<Animation>(), "popup_out");
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_REVIEW) == true)
            {
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
                mainProcessCode.reviewCall();
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_SHARE) == true)
            {
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
                mainProcessCode.shareCall(0, mainProcessCode.stage_selected, DataCode.getData_QUEST_IMG_ID(mainProcessCode.stage_selected + mainProcessCode.first_index));
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_SOUND_ON) == true)
            {
                // Tapping ON mutes: volume 0 is applied to BGM and SE, saved, and the buttons are
                // swapped; the OK sound plays after the volume change, at the new level.
                mainProcessCode.data_volume = 0.0f;
                SoundCode.setBGMVolume(mainProcessCode.data_volume);
                SoundCode.setSEVolume(mainProcessCode.data_volume);
                mainProcessCode.saveData();
                setStatusPopupConfig();
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_SOUND_OFF) == true)
            {
                // The OFF button does the reverse, restoring full volume 1 and saving it.
                mainProcessCode.data_volume = 1.0f;
                SoundCode.setBGMVolume(mainProcessCode.data_volume);
                SoundCode.setSEVolume(mainProcessCode.data_volume);
                mainProcessCode.saveData();
                setStatusPopupConfig();
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
            }
        }
        else if(popupHintCheck == true)
        {
            //-------------------------------------------------
            // ★ヒントを見るチェック
            //-------------------------------------------------
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_CLOSE) == true)
            {
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
                popupHintCheck = false;
                mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupHintCheck/anim").GetComponent<Animation>(), "popup_out");
            }
            // YES closes the check popup first and then acts on hint_type; the questionnaire path
            // resets qa_count and qa_select here, so each run starts from question one.
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_YES) == true)
            {
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
                popupHintCheck = false;
                mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupHintCheck/anim").GetComponent<Animation>(), "popup_out");
                if(hint_type == 0)
                {
                    qa_count = 0;
                    qa_select = 0;
                    setStatusPopupQA();
                    popupQA = true;
                    mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupQA/anim").GetComponent<Animation>(), "popup_in");

                    mainProcessCode.initRectangle();
                    mainProcessCode.showRectangle(mainProcessCode.RECTANGLE_TYPE_NORMAL, 0.0f, 1);
                }
                if(hint_type == 1)
                {
                    // The hint opens right after review or share is called, without waiting for
                    // any result from them.
                    mainProcessCode.reviewCall();
                    openHint2();
                }
                if(hint_type == 2)
                {
                    mainProcessCode.shareCall(0, mainProcessCode.stage_selected, DataCode.getData_QUEST_IMG_ID(mainProcessCode.stage_selected + mainProcessCode.first_index));
                    openHint2();
                }
            }
        }
        else if(popupHint1 == true)
        {
            //-------------------------------------------------
            // ★ポップアップのヒント１
            //-------------------------------------------------
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_CLOSE) == true)
            {
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
                popupHint1 = false;
                mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupHint1/anim").GetComponent<Animation>(), "popup_out");
            }
        }
        else if(popupHint2 == true)
        {
            //-------------------------------------------------
            // ★ポップアップのヒント２
            //-------------------------------------------------
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_CLOSE) == true)
            {
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
                popupHint2 = false;
                mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupHint2/anim").GetComponent<Animation>(), "popup_out");
            }
        }
        else if(popupQA == true)
        {
            //-------------------------------------------------
            // ★ポップアップのクイズ
            //-------------------------------------------------
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_YES) == true)
            {
                // Yes and No differ only in qa_select. Each counts the answer, then swaps the
                // question popup for the result popup with the quick moment animations.
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

                mainProcessCode.hideRectangle();

                qa_count++;
                qa_select = 0;

                popupQA = false;
                mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupQA/anim").GetComponent<Animation>(), "popup_moment_out");

                setStatusPopupQANext();
                popupQANext = true;
                mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupQANext/anim").GetComponent<Animation>(), "popup_moment_in");

                mainProcessCode.initRectangle();
                mainProcessCode.showRectangle(mainProcessCode.RECTANGLE_TYPE_COUNT_TRAP, DataCode.TRAP_TIME1, 1);
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_NO) == true)
            {
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

                mainProcessCode.hideRectangle();

                qa_count++;
                qa_select = 1;

                popupQA = false;
                mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupQA/anim").GetComponent<Animation>(), "popup_moment_out");

                setStatusPopupQANext();
                popupQANext = true;
                mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupQANext/anim").GetComponent<Animation>(), "popup_moment_in");

                mainProcessCode.initRectangle();
                mainProcessCode.showRectangle(mainProcessCode.RECTANGLE_TYPE_COUNT_TRAP, DataCode.TRAP_TIME1, 1);
            }
        }
        else if(popupQANext == true)
        {
            //-------------------------------------------------
            // ★ポップアップのクイズの結果
            //-------------------------------------------------
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_NEXT) == true || mainProcessCode.checkInput(InputCode.INPUT_BUTTON_END) == true)
            {
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

                // qa_count was already incremented when the question was answered, so after the
                // last question it equals QA_USE_MAX. With a maximum of 3, answers one and two
                // take the next branch and answer three ends the run and opens hint 2.
                if(qa_count >= DataCode.QA_USE_MAX)
                {
                    //終了
                    popupQANext = false;
                    mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupQANext/anim").GetComponent<Animation>(), "popup_out");

                    mainProcessCode.hideRectangle();

                    openHint2();
                }
                else
                {
                    //次へ
                    mainProcessCode.hideRectangle();

                    popupQANext = false;
                    mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupQANext/anim").GetComponent<Animation>(), "popup_moment_out");
                    
                    // A new random question is prepared before the popup animates back in, so the
                    // counter and texts are already updated.
                    setStatusPopupQA();
                    popupQA = true;
                    mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupQA/anim").GetComponent<Animation>(), "popup_moment_in");

                    mainProcessCode.initRectangle();
                    mainProcessCode.showRectangle(mainProcessCode.RECTANGLE_TYPE_NORMAL, 0.0f, 1);
                }
            }
        }
        else if(popupCheck == true)
        {
            //-------------------------------------------------
            // ★確認ポップアップ
            //-------------------------------------------------
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_YES1) == true)
            {
                // Each submit decrements ignore_count; once it is at or below 0 the answer check
                // is delayed by IGNORE_TIMER, otherwise it runs on the next Invoke tick.
                // popupCheck stays true meanwhile, so NO1 can still cancel the scheduled check.
                mainProcessCode.ignore_count--;
                if(mainProcessCode.ignore_count <= 0)
                {
                    Invoke("invoke_CHECK_ANSWER", DataCode.IGNORE_TIMER);
                }
                else
                {
                    Invoke("invoke_CHECK_ANSWER", 0.0f);
                }
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_NO1) == true)
            {
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
                CancelInvoke("invoke_CHECK_ANSWER");
                popupCheck = false;
                mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupCheck/anim").GetComponent<Animation>(), "popup_out");
            }
        }
        else
        {
            //-------------------------------------------------
            // ★ワードをクリック
            //-------------------------------------------------
            base_index = -1;
            // All fourteen buttons are tested and a later match overwrites an earlier one, so if
            // several register together the highest index wins. A tile is only moved while it is
            // still unused.
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_INPUT_WORD0) == true)
            {
                base_index = 0;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_INPUT_WORD1) == true)
            {
                base_index = 1;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_INPUT_WORD2) == true)
            {
                base_index = 2;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_INPUT_WORD3) == true)
            {
                base_index = 3;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_INPUT_WORD4) == true)
            {
                base_index = 4;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_INPUT_WORD5) == true)
            {
                base_index = 5;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_INPUT_WORD6) == true)
            {
                base_index = 6;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_INPUT_WORD7) == true)
            {
                base_index = 7;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_INPUT_WORD8) == true)
            {
                base_index = 8;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_INPUT_WORD9) == true)
            {
                base_index = 9;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_INPUT_WORD10) == true)
            {
                base_index = 10;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_INPUT_WORD11) == true)
            {
                base_index = 11;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_INPUT_WORD12) == true)
            {
                base_index = 12;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_INPUT_WORD13) == true)
            {
                base_index = 13;
            }
            if(base_index != -1 && input_word_status[base_index] == WORD_UNUSE)
            {
                SoundCode.playSE(1, true);
                setInputToShowWord(base_index);
                checkFix();
            }

            //-------------------------------------------------
            // ★クリックしたワードを取消す
            //-------------------------------------------------
            base_index = -1;
            // Only seven slot buttons exist, matching WORD_SHOW_MAX.
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_SHOW_WORD0) == true)
            {
                base_index = 0;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_SHOW_WORD1) == true)
            {
                base_index = 1;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_SHOW_WORD2) == true)
            {
                base_index = 2;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_SHOW_WORD3) == true)
            {
                base_index = 3;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_SHOW_WORD4) == true)
            {
                base_index = 4;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_SHOW_WORD5) == true)
            {
                base_index = 5;
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_SHOW_WORD6) == true)
            {
                base_index = 6;
            }
            if(base_index != -1 && show_word_status[base_index] == WORD_USE)
            {
                SoundCode.playSE(1, true);
                setShowToInputWord(base_index);
                checkFix();
            }

            //-------------------------------------------------
            // ★決定
            //-------------------------------------------------
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_YES) == true)
            {
                // YES only opens the confirm popup; the answer is checked from the popupCheck
                // branch on a later call.
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
                popupCheck = true;
                mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupCheck/anim").GetComponent<Animation>(), "popup_in");
            }
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_NO) == true)
            {
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
                // Undoes the most recently filled slot. show_word_last_index is only updated on
                // placement, so after one undo it still points at the slot just emptied; the guard
                // keeps a second NO tap from freeing input tile 0 through that slot's reset index.
                if(show_word_status[show_word_last_index] == WORD_USE)
                {
                    setShowToInputWord(show_word_last_index);
                    checkFix();
                }
            }

            //-------------------------------------------------
            // ★ヒント１
            //-------------------------------------------------
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_HINT1) == true)
            {
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
                popupHint1 = true;
                mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupHint1/anim").GetComponent<Animation>(), "popup_in");
            }

            //-------------------------------------------------
            // ★ヒント２
            //-------------------------------------------------
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_HINT2) == true)
            {
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
                // Hint 2 is free when this stage's hint was already seen, or while the saved
                // data_hint_count is below REVIEW_HINT_COUNT, each such use adding one and saving.
                // Past that limit the hint-check popup asks for the questionnaire first.
                if(mainProcessCode.data_hint[mainProcessCode.stage_selected + mainProcessCode.first_index] == 1)
                {
                    //既に見たヒントならそのまま
                    openHint2();
                }
                else if(mainProcessCode.data_hint_count < DataCode.REVIEW_HINT_COUNT)
                {
                    //ヒントを見た回数を加算して保存
                    mainProcessCode.data_hint_count++;
                    mainProcessCode.saveData();

                    openHint2();
                }
                else
                {
                    //ヒントを見るチェック
                    hint_type = 0;
                    setStatusPopupHintCheck();
                    popupHintCheck = true;
                    mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupHintCheck/anim").GetComponent<Animation>(), "popup_in");
                }
            }

            //-------------------------------------------------
            // ★ポップアップの呼び出し
            //-------------------------------------------------
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_CONFIG) == true)
            {
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
                // The config popup buttons are refreshed before it opens so they match the saved
                // volume.
                setStatusPopupConfig();
                popupConfig = true;
                mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupConfig/anim").GetComponent<Animation>(), "popup_in");
            }

            //-------------------------------------------------
            // ★キャンセル
            //-------------------------------------------------
            if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_BACK) == true)
            {
                SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
                // Leaves the play screen for the menu state without checking the answer.
                mainProcessCode.setChangeState(mainProcessCode.STATE_MENU, 0);
            }
        }
    }

    /// <summary>
    /// Opens hint 2 and marks this stage's hint as seen, saving at once, so later taps take the
    /// free already-seen path.
    /// </summary>
    public void openHint2()
    {
        popupHint2 = true;
        mainProcessCode.setAnimation(objectPlayBase.transform.Find("popupHint2/anim").GetComponent<Animation>(), "popup_in");

        mainProcessCode.data_hint[mainProcessCode.stage_selected + mainProcessCode.first_index] = 1;
        mainProcessCode.saveData();
    }

    /// <summary>
    /// Called only by name through Invoke and CancelInvoke, so renaming it breaks both. It switches
    /// to the success or miss state depending on checkAnswer.
    /// </summary>
    private void invoke_CHECK_ANSWER()
    {
        if(checkAnswer() == true)
        {
            mainProcessCode.setChangeState(mainProcessCode.STATE_SUCCESS, 1);
        }
        else
        {
            mainProcessCode.setChangeState(mainProcessCode.STATE_MISS, 1);
        }
    }
}
