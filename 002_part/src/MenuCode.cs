/*
 * Builds the stage-select menu for the current group and runs it each frame. init clears the
 * previous screen, sets STATE_MENU and instantiates the menu prefab; setStatus places and fills
 * one cell per stage; process reveals clear icons one by one and turns a back press or a cell
 * press into a state change. The menu and its cells live in static fields, shared by every
 * instance until destroy runs.
 */
using UnityEngine;

public class MenuCode : MonoBehaviour{
	/// <summary>
	/// Found by path in Start, so init and process must not run before Start.
	/// </summary>
	static MainProcessCode mainProcessCode = null;

	public       GameObject prefabMenuBase;
	public       GameObject prefabCellBase;

	static GameObject       objectMenuBase = null;
	/// <summary>
	/// Cells are created in setStatus and reused on later visits until destroy nulls them, so
	/// mainProcessCode.max must not exceed STAGE_MAX.
	/// </summary>
	static GameObject       [] objectCellBase = new GameObject[DataCode.STAGE_MAX];

	static int counter = 0;
	static float counter_timer = 0.0f;

	//----------------------------------------------------------------------------------

	void Start(){
		mainProcessCode = GameObject.Find("System/MainProcessCode").GetComponent<MainProcessCode>();
	}

	public void init(){
		int i = 0;

		mainProcessCode.destroyAll();

		mainProcessCode.main_state = mainProcessCode.STATE_MENU;
		mainProcessCode.sub_state  = 0;
		mainProcessCode.wait_timer = 0.0f;

		objectMenuBase = GameObject.Instantiate(prefabMenuBase);
		objectMenuBase.transform.Find("anim/base/anim/base/Canvas/Scroll View/Viewport/Content/prefabCellBase").gameObject.SetActive(false);

		counter = 0;
		counter_timer = 0.2f;

		// Group data is set before setStatus, which reads max, first_index and data_clear from
		// mainProcessCode.
		mainProcessCode.setGroupData(mainProcessCode.group_selected);

		setStatus();
	}

	void setStatus(){
		int i = 0;
		int c = 0;
		int cnt = 0;

		for(i = 0;i < mainProcessCode.max;i++){
			if(objectCellBase[i] == null){
				objectCellBase[i] = GameObject.Instantiate(prefabCellBase);
			}

			objectCellBase[i].SetActive(false);
		}

		// Scroll content height is 2000 for group 0 and 1650 otherwise; cell positions below are
		// measured from its centre.
		if(mainProcessCode.group_selected == 0){
			c = 2000;
		}else{
			c = 1650;
		}

		Vector3 size = objectMenuBase.transform.Find("anim/base/anim/base/Canvas/Scroll View/Viewport/Content").GetComponent<RectTransform>().sizeDelta;

		objectMenuBase.transform.Find("anim/base/anim/base/Canvas/Scroll View/Viewport/Content").GetComponent<RectTransform>().sizeDelta = new Vector3(size.x, c, size.z);

		for(i = 0;i < mainProcessCode.max;i++){
			objectCellBase[i].SetActive(true);

			objectCellBase[i].GetComponent<UIButtonInputListenerCode>().code = i;

			objectCellBase[i].transform.parent = objectMenuBase.transform.Find("anim/base/anim/base/Canvas/Scroll View/Viewport/Content").transform;
			// c / 2 is integer division and each cell sits 32 units below the previous one: with c
			// = 2000, i = 0 gives y = 1000 - 16 - 0 - 2 = 982 and i = 1 gives 950.
			objectCellBase[i].GetComponent<RectTransform>().anchoredPosition = new Vector3(8.5f, (c / 2) - 16 - (i * 32) - 2);
			objectCellBase[i].GetComponent<RectTransform>().localScale = new Vector3(1 / 40.0f, 1 / 40.0f, 1.0f);

			// The stage number uses the group-local index i, while the title and the clear state
			// use i + first_index.
			objectCellBase[i].transform.Find("TextNum").GetComponent<UnityEngine.UI.Text>().text   = "STAGE" + (DataCode.getData_STAGE_ID(i) + 1);
			objectCellBase[i].transform.Find("TextTitle").GetComponent<UnityEngine.UI.Text>().text = DataCode.getData_STAGE_NAME(i + mainProcessCode.first_index);

			// Locked cells get a disabled button and the lock icon, open cells get the open icon,
			// and cleared cells get neither; any other data_clear value leaves the cell as it was.
			if(DataCode.STAGE_LOCK == mainProcessCode.data_clear[i + mainProcessCode.first_index]){
				objectCellBase[i].GetComponent<UnityEngine.UI.Button>().enabled = false;

				objectCellBase[i].transform.Find("ImageLock").GetComponent<UnityEngine.UI.Image>().enabled = true;
				objectCellBase[i].transform.Find("ImageIconLock").GetComponent<UnityEngine.UI.Image>().enabled = true;
				objectCellBase[i].transform.Find("ImageIconOpen").GetComponent<UnityEngine.UI.Image>().enabled = false;
			}else if(DataCode.STAGE_OPEN == mainProcessCode.data_clear[i + mainProcessCode.first_index]){
				objectCellBase[i].GetComponent<UnityEngine.UI.Button>().enabled = true;

				objectCellBase[i].transform.Find("ImageLock").GetComponent<UnityEngine.UI.Image>().enabled = true;
				objectCellBase[i].transform.Find("ImageIconLock").GetComponent<UnityEngine.UI.Image>().enabled = false;
				objectCellBase[i].transform.Find("ImageIconOpen").GetComponent<UnityEngine.UI.Image>().enabled = true;
			}else if(DataCode.STAGE_CLEAR == mainProcessCode.data_clear[i + mainProcessCode.first_index]){
				objectCellBase[i].GetComponent<UnityEngine.UI.Button>().enabled = true;

				objectCellBase[i].transform.Find("ImageLock").GetComponent<UnityEngine.UI.Image>().enabled = true;
				objectCellBase[i].transform.Find("ImageIconLock").GetComponent<UnityEngine.UI.Image>().enabled = false;
				objectCellBase[i].transform.Find("ImageIconOpen").GetComponent<UnityEngine.UI.Image>().enabled = false;
			}

			objectCellBase[i].transform.Find("ImageClear").GetComponent<UnityEngine.UI.Image>().enabled = false;
		}

		cnt = 0;
		// Counts cleared stages in this group only and shows them as "cleared/max", e.g. 3 of 20
		// gives "3/20".
		for(i = mainProcessCode.first_index;i < mainProcessCode.first_index + mainProcessCode.max;i++){
			if(mainProcessCode.data_clear[i] == DataCode.STAGE_CLEAR){
				cnt ++;
			}
		}

		objectMenuBase.transform.Find("anim/base/number_bg/text").GetComponent<TextMesh>().text = "" + cnt + "/" + mainProcessCode.max;
	}

	//メモリ開放
	public void destroy(){
		int i = 0;

		if(objectMenuBase != null){
			Destroy(objectMenuBase);
			objectMenuBase = null;

			Resources.UnloadAsset(objectMenuBase);
		}
		for(i = 0;i < DataCode.STAGE_MAX;i++){
			if(objectCellBase[i] != null){
				Destroy(objectCellBase[i]);
				objectCellBase[i] = null;

				Resources.UnloadAsset(objectCellBase[i]);
			}
		}
	}

	//状態毎の処理
	public void process(){
		int ret;

		updateCounter();

		if(mainProcessCode.checkInput(InputCode.INPUT_BUTTON_BACK)){
			SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

			mainProcessCode.setChangeState(mainProcessCode.STATE_INTRO, 1);
		}

		// -1 means no cell was pressed; any other value is the code set in setStatus, i.e. the
		// group-local cell index.
		ret = mainProcessCode.checkUIButtonInput();
Debug.Log(ret);
		if(ret != -1){
			SoundCode.playSE((int)SoundCode.SE_INDEX.OK, true);

			mainProcessCode.stage_selected = ret;

Debug.Log("-----group:" + mainProcessCode.group_selected);
Debug.Log("-----stage:" + mainProcessCode.stage_selected);
			// Passes the 1-based global stage number: stage_selected 2 with first_index 20 gives
			// 23.
			mainProcessCode.firebasePlayStage(mainProcessCode.stage_selected + mainProcessCode.first_index + 1);

			mainProcessCode.setChangeState(mainProcessCode.STATE_PLAY, 0);
		}
	}

	//カウンタの加算
	void updateCounter(){
		// Checks at most one cell per call. When the timer runs out, cell counter gets its
		// animated clear icon if that stage is cleared, and the next check is scheduled 0.3 s
		// later. With the 0.2 s start from init, cells 0, 1 and 2 are checked near 0.2, 0.5 and
		// 0.8 s, and checking stops once counter reaches max.
		counter_timer -= 1.0f * Time.deltaTime;
		if(counter_timer < 0 && counter < mainProcessCode.max){
			if(DataCode.STAGE_CLEAR == mainProcessCode.data_clear[counter + mainProcessCode.first_index]){
				objectCellBase[counter].transform.Find("ImageClear").GetComponent<UnityEngine.UI.Image>().enabled = true;
				mainProcessCode.setAnimation(objectCellBase[counter].transform.Find("ImageClear").GetComponent<Animation>(), "icon_clear");
			}

			++ counter;
			counter_timer = 0.3f;
		}
	}
}
