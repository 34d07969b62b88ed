/*
 * Runs the screen shown after a failed stage as a popup state machine. init clears the previous
 * screen, sets STATE_MISS, opens popupShow and preloads an interstitial ad; process, called each
 * frame, handles input for the first popup whose static flag is true and falls through to the base
 * screen's home, share, retry and answer buttons when none is open. The answer button leads either
 * to a keyword check, when DataCode.USE_LINE is 1 and no keyword is stored, or to a yes/no
 * questionnaire of QA_USE_MAX questions; both paths end in STATE_SUCCESS. Flags and counters are
 * static and are reset only by init.
 */
using UnityEngine;

public class MissCode : MonoBehaviour{
	/// <summary>
	/// Both references are found by path in Start, which must run before init or process.
	/// </summary>
	static MainProcessCode    mainProcessCode = null;
	static ConnectionCode     connectionCode;

	public       GameObject prefabMissBase;

	static GameObject       objectMissBase = null;

	/// <summary>
	/// process tests these flags in declaration order and handles only the first true one per
	/// frame, so each transition clears one flag and sets the next.
	/// </summary>
	static bool popupShow;
	static bool popupAnswerCheck;
	static bool popupQA;
	static bool popupQANext;
	static bool popupLine1;
	static bool popupLine2;
	static bool popupLineError;

	/// <summary>
	/// qa_count is how many questions have been answered; qa_select is the last answer, 0 for yes
	/// and 1 for no.
	/// </summary>
	static int  qa_count;
	static int  qa_select;

	//----------------------------------------------------------------------------------

	void Start(){
		mainProcessCode = GameObject.Find("System/MainProcessCode").GetComponent<MainProcessCode>();
		connectionCode  = GameObject.Find("System/ConnectionCode").GetComponent<ConnectionCode>();
	}

	public void init(){
		int i = 0;

		mainProcessCode.destroyAll();

		mainProcessCode.main_state = mainProcessCode.STATE_MISS;
		mainProcessCode.sub_state  = 0;
		mainProcessCode.wait_timer = 0.0f;

		objectMissBase = GameObject.Instantiate(prefabMissBase);
		// Every popup object is activated up front; whether it is seen depends on its in/out
		// animations, while the flags below decide which one takes input.
		objectMissBase.transform.Find("popupShow").gameObject.SetActive(true);
		objectMissBase.transform.Find("popupAnswerCheck").gameObject.SetActive(true);
		objectMissBase.transform.Find("popupQA").gameObject.SetActive(true);
		objectMissBase.transform.Find("popupQANext").gameObject.SetActive(true);
		objectMissBase.transform.Find("popupLine1").gameObject.SetActive(true);
		objectMissBase.transform.Find("popupLine2").gameObject.SetActive(true);
		objectMissBase.transform.Find("popupLineError").gameObject.SetActive(true);

		popupShow = false;
		popupAnswerCheck = false;
		popupQA = false;
		popupQANext = false;
		popupLine1 = false;
		popupLine2 = false;
		popupLineError = false;

		SoundCode.playSE(3, false);

		popupShow = true;
		mainProcessCode.setAnimation(objectMissBase.transform.Find("popupShow/anim").GetComponent<Animation>(), "popup_moment_in");

		mainProcessCode.initRectangle();
		// popupShow uses the RECTANGLE_TYPE_COUNT_TRAP rectangle with DataCode.TRAP_TIME0.
		mainProcessCode.showRectangle(mainProcessCode.RECTANGLE_TYPE_COUNT_TRAP, DataCode.TRAP_TIME0, 0);

		setStatus();

		// Requests an interstitial only if none is pending: the AdMob object is used when
		// USE_INTERSTITIAL_IRON_SOURCE is 0, otherwise IronSourceCode. The flag is set as soon as
		// the request is sent, without waiting for the load to finish.
		if(!mainProcessCode.interstitial_load){
			if(DataCode.USE_INTERSTITIAL_IRON_SOURCE == 0){
				GameObject.Find("AdMobInterstitialCode").SendMessage("DestroyInterstitial");
				GameObject.Find("AdMobInterstitialCode").SendMessage("LoadInterstitial");
				mainProcessCode.interstitial_load = true;
			}else{
				GameObject.Find("IronSourceCode").SendMessage("interstitial_load");
				mainProcessCode.interstitial_load = true;
			}
		}
	}

	void setStatus(){
		objectMissBase.transform.Find("anim/base/INPUT_BUTTON_ANSWER").gameObject.SetActive(true);
	}

	void setStatusPopupQA(){
		int i = 0;

		// Shows the 1-based number of the upcoming question, e.g. qa_count 0 with QA_USE_MAX 3
		// gives "1/3".
		objectMissBase.transform.Find("popupQA/anim/base/text_count").GetComponent<TextMesh>().text = "" + (qa_count + 1) + "/" + DataCode.QA_USE_MAX;

		// Random.Range with ints excludes the upper bound, so setQA receives 0 to 359.
		i = Random.Range(0, 360);
		connectionCode.setQA(i);

		objectMissBase.transform.Find("popupQA/anim/base/Canvas/Text").GetComponent<UnityEngine.UI.Text>().text = DataCode.DATA_QA_MES;
		objectMissBase.transform.Find("popupQA/anim/base/text_yes").GetComponent<TextMesh>().text              = DataCode.DATA_QA_YES;
		objectMissBase.transform.Find("popupQA/anim/base/text_no").GetComponent<TextMesh>().text               = DataCode.DATA_QA_NO;
	}

	void setStatusPopupQANext(){
		if(qa_select == 0){
			objectMissBase.transform.Find("popupQANext/anim/base/text").GetComponent<TextMesh>().text = DataCode.DATA_QA_YES;
		}
		if(qa_select == 1){
			objectMissBase.transform.Find("popupQANext/anim/base/text").GetComponent<TextMesh>().text = DataCode.DATA_QA_NO;
		}

		// qa_count has already been incremented, so after the last answer it equals QA_USE_MAX and
		// the END button replaces NEXT.
		if(qa_count >= DataCode.QA_USE_MAX){
			objectMissBase.transform.Find("popupQANext/anim/base/INPUT_BUTTON_NEXT").gameObject.SetActive(false);
			objectMissBase.transform.Find("popupQANext/anim/base/INPUT_BUTTON_END").gameObject.SetActive(true);

			objectMissBase.transform.Find("popupQANext/anim/base/text_sub").GetComponent<TextMesh>().text = "アンケートにご協力頂き\nありがとうございました！";
		}else{
			objectMissBase.transform.Find("popupQANext/anim/base/INPUT_BUTTON_NEXT").gameObject.SetActive(true);
			objectMissBase.transform.Find("popupQANext/anim/base/INPUT_BUTTON_END").gameObject.SetActive(false);

			objectMissBase.transform.Find("popupQANext/anim/base/text_sub").GetComponent<TextMesh>().text = "次の質問をお答えください！";
		}

		// Requests a new interstitial here too, in case one was consumed when popupShow closed.
		if(!mainProcessCode.interstitial_load){
			if(DataCode.USE_INTERSTITIAL_IRON_SOURCE == 0){
				GameObject.Find("AdMobInterstitialCode").SendMessage("DestroyInterstitial");
				GameObject.Find("AdMobInterstitialCode").SendMessage("LoadInterstitial");
				mainProcessCode.interstitial_load = true;
			}else{
				GameObject.Find("IronSourceCode").SendMessage("interstitial_load");
				mainProcessCode.interstitial_load = true;
			}
		}
	}

	void setStatusPopupLine1(){
		// Clears the field so an earlier entry does not carry over; reopening popupLine1 from
		// popupLine2 or popupLineError skips this and keeps the typed text.
		objectMissBase.transform.Find("popupLine1/anim/base/Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text = string.Empty;
	}
	void setStatusPopupLine2(){
		objectMissBase.transform.Find("popupLine2/anim/base/text").GetComponent<TextMesh>().text = DataCode.LINE_APP_NAME;
	}

	//メモリ開放
	public void destroy(){
		if(objectMissBase != null){
			Destroy(objectMissBase);
			objectMissBase = null;

			Resources.UnloadAsset(objectMissBase);
		}
	}

	//状態毎の処理
	public void process(){
		int i;
		string str = string.Empty;

		if(popupShow){
			// Each close of the first popup counts down interstitial_counts[0]. When the count
			// reaches 0 or less and an ad is loaded, it is reset to INTERSTITIAL_COUNT0 and the ad
			// is shown instead of the out animation. With INTERSTITIAL_COUNT0 = 3, every third
			// close shows an ad; if no ad is loaded, the count keeps falling below 0 and the next
			// close with a loaded ad shows one.
			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_BACK) || mainProcessCode.checkInput(InputCode.INPUT_BUTTON_CLOSE)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				popupShow = false;
				mainProcessCode.hideRectangle();
				mainProcessCode.showRectangle(mainProcessCode.RECTANGLE_TYPE_NORMAL, 0.0f, 0);

				mainProcessCode.interstitial_counts[0] --;
				if(mainProcessCode.interstitial_counts[0] <= 0 && mainProcessCode.interstitial_load){
					mainProcessCode.interstitial_counts[0] = DataCode.INTERSTITIAL_COUNT0;
					mainProcessCode.showedInterstitial(objectMissBase);
					if(DataCode.USE_INTERSTITIAL_IRON_SOURCE == 0){
						GameObject.Find("AdMobInterstitialCode").SendMessage("ShowInterstitial");
						mainProcessCode.interstitial_load = false;
					}else{
						GameObject.Find("IronSourceCode").SendMessage("interstitial_show");
						mainProcessCode.interstitial_load = false;
					}
				}else{
					mainProcessCode.setAnimation(objectMissBase.transform.Find("popupShow/anim").GetComponent<Animation>(), "popup_moment_out");
				}
			}
		}else if(popupAnswerCheck){
			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_YES)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				popupAnswerCheck = false;
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupAnswerCheck/anim").GetComponent<Animation>(), "popup_out");

				// Starts the questionnaire from question 1; setStatusPopupQA must run after this
				// reset so the counter text is right.
				qa_count  = 0;
				qa_select = 0;
				setStatusPopupQA();

				popupQA = true;
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupQA/anim").GetComponent<Animation>(), "popup_in");

				mainProcessCode.initRectangle();
				mainProcessCode.showRectangle(mainProcessCode.RECTANGLE_TYPE_NORMAL, 0.0f, 1);
			}

			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_CLOSE)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				popupAnswerCheck = false;
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupAnswerCheck/anim").GetComponent<Animation>(), "popup_out");
				mainProcessCode.showRectangle(mainProcessCode.RECTANGLE_TYPE_NORMAL, 0.0f, 0);
			}
		}else if(popupQA){
			// Yes and No differ only in qa_select; qa_count is incremented before
			// setStatusPopupQANext, which compares it with QA_USE_MAX.
			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_YES)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				mainProcessCode.hideRectangle();
				qa_count  ++;
				qa_select = 0;
				popupQA   = false;
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupQA/anim").GetComponent<Animation>(), "popup_moment_out");
				setStatusPopupQANext();

				popupQANext = true;
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupQANext/anim").GetComponent<Animation>(), "popup_moment_in");

				mainProcessCode.initRectangle();
				// The follow-up popup uses the COUNT_TRAP rectangle with TRAP_TIME1.
				mainProcessCode.showRectangle(mainProcessCode.RECTANGLE_TYPE_COUNT_TRAP, DataCode.TRAP_TIME1, 1);
			}

			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_NO)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				mainProcessCode.hideRectangle();
				qa_count  ++;
				qa_select = 1;
				popupQA   = false;
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupQA/anim").GetComponent<Animation>(), "popup_moment_out");
				setStatusPopupQANext();

				popupQANext = true;
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupQANext/anim").GetComponent<Animation>(), "popup_moment_in");

				mainProcessCode.initRectangle();
				mainProcessCode.showRectangle(mainProcessCode.RECTANGLE_TYPE_COUNT_TRAP, DataCode.TRAP_TIME1, 1);
			}
		}else if(popupQANext){
			// NEXT and END are handled alike; the path taken depends on qa_count, not on which
			// button was pressed.
			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_NEXT) || mainProcessCode.checkInput(InputCode.INPUT_BUTTON_END)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				if(qa_count >= DataCode.QA_USE_MAX){
					popupQANext = false;
					mainProcessCode.setAnimation(objectMissBase.transform.Find("popupQANext/anim").GetComponent<Animation>(), "popup_out");

					mainProcessCode.hideRectangle();
					// Finishing the questionnaire goes to STATE_SUCCESS, the same as a correct
					// keyword.
					mainProcessCode.setChangeState(mainProcessCode.STATE_SUCCESS, 1);
				}else{
					mainProcessCode.hideRectangle();
					popupQANext = false;
					mainProcessCode.setAnimation(objectMissBase.transform.Find("popupQANext/anim").GetComponent<Animation>(), "popup_moment_out");
					setStatusPopupQA();

					popupQA = true;
					mainProcessCode.setAnimation(objectMissBase.transform.Find("popupQA/anim").GetComponent<Animation>(), "popup_moment_in");

					mainProcessCode.initRectangle();
					mainProcessCode.showRectangle(mainProcessCode.RECTANGLE_TYPE_NORMAL, 0.0f, 1);
				}
			}
		}else if(popupLine1){
			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_LINE_CLOSE)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				popupLine1 = false;
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupLine1/anim").GetComponent<Animation>(), "popup_out");

				mainProcessCode.initRectangle();
				mainProcessCode.showRectangle(mainProcessCode.RECTANGLE_TYPE_NORMAL, 0.0f, 0);
			}

			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_LINE_LINK)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				popupLine1 = false;
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupLine1/anim").GetComponent<Animation>(), "popup_out");

				popupLine2 = true;
				setStatusPopupLine2();
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupLine2/anim").GetComponent<Animation>(), "popup_in");
			}

			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_LINE_COMPLETE)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				popupLine1 = false;
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupLine1/anim").GetComponent<Animation>(), "popup_out");

				str = objectMissBase.transform.Find("popupLine1/anim/base/Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text;
				// Exact, case-sensitive string comparison. A match stores data_line_keyward = 1
				// and saves it, so later answer presses skip the keyword popups; a mismatch opens
				// popupLineError, whose close returns to popupLine1 with the text kept.
				if(str == DataCode.LINE_KEYWARD){
					mainProcessCode.data_line_keyward = 1;
					mainProcessCode.saveData();

					mainProcessCode.setChangeState(mainProcessCode.STATE_SUCCESS, 1);
				}else{
					popupLineError = true;
					mainProcessCode.setAnimation(objectMissBase.transform.Find("popupLineError/anim").GetComponent<Animation>(), "popup_in");
				}
			}
		}else if(popupLine2){
			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_LINE_CLOSE)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				popupLine2 = false;
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupLine2/anim").GetComponent<Animation>(), "popup_out");

				popupLine1 = true;
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupLine1/anim").GetComponent<Animation>(), "popup_in");
			}

			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_LINE_COPY)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);
				GameObject.Find("UniClipboardCode").SendMessage("set", DataCode.LINE_APP_NAME);
				// The dialog argument is "message,button" text, split on the comma by
				// NativeDialogCode.showDialogLineCopy.
				GameObject.Find("NativeDialogCode").SendMessage("showDialogLineCopy", "コピーしました。,OK");
			}
			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_LINE_KEYGET)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				Application.OpenURL("https://line.me/R/ti/p/%40example0000");
			}
		}else if(popupLineError){
			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_CLOSE)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				popupLineError = false;
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupLineError/anim").GetComponent<Animation>(), "popup_out");

				popupLine1 = true;
				mainProcessCode.setAnimation(objectMissBase.transform.Find("popupLine1/anim").GetComponent<Animation>(), "popup_in");
			}
		}else{
			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_HOME)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				mainProcessCode.hideRectangle();
				mainProcessCode.setChangeState(mainProcessCode.STATE_MENU, 0);
			}
			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_SHARE)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				//共有を呼び出す
				mainProcessCode.shareCall(1, mainProcessCode.stage_selected, DataCode.getData_QUEST_IMG_ID(mainProcessCode.stage_selected + mainProcessCode.first_index));
			}
			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_RETRY)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				mainProcessCode.hideRectangle();

				// Logs the 1-based global stage number before replaying, as the menu does.
				mainProcessCode.firebasePlayStage(mainProcessCode.stage_selected + mainProcessCode.first_index + 1);

				mainProcessCode.setChangeState(mainProcessCode.STATE_PLAY, 0);
			}
			if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_ANSWER)){
				SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

				// With USE_LINE == 1, a stored keyword goes straight to STATE_SUCCESS; otherwise
				// the keyword popup opens with an empty field. With USE_LINE off, the confirmation
				// popup that leads to the questionnaire opens instead.
				if(DataCode.USE_LINE == 1){
					if(mainProcessCode.data_line_keyward == 1){
						mainProcessCode.hideRectangle();
						mainProcessCode.setChangeState(mainProcessCode.STATE_SUCCESS, 1);
					}else{
						popupLine1 = true;
						setStatusPopupLine1();
						mainProcessCode.setAnimation(objectMissBase.transform.Find("popupLine1/anim").GetComponent<Animation>(), "popup_in");

						mainProcessCode.hideRectangle();
					}
				}else{
					popupAnswerCheck = true;
					mainProcessCode.setAnimation(objectMissBase.transform.Find("popupAnswerCheck/anim").GetComponent<Animation>(), "popup_in");

					mainProcessCode.hideRectangle();
				}
			}
		}
	}
}
