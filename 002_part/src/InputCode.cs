/*
 * Turns one touch, or the left mouse button, into a status code per pointer slot that other
 * scripts read from the shared static arrays. On press, the screen point is mapped to world space
 * and the collider hit by a downward 2D ray from it is shrunk and remembered in hitObject2D.
 * Dragging off every collider releases that object. Letting go over an object with the same name
 * as the pressed one makes checkInputUp replace the status with that button's numeric code. Screen
 * and world positions, press duration and a rollover flag for the forward button are kept
 * alongside, and Start must run before Update so the camera and single mode are set.
 */
using UnityEngine;

public class InputCode : MonoBehaviour {

	static GameObject selectedGameObject = null;

	/// <summary>
	/// Values accepted by setMode; single mode also makes Update clear slot 1 whenever it holds the
	/// same status as slot 0.
	/// </summary>
	public static int MODE_SINGLE = 0;
	public static int MODE_DOUBLE = 1000;
	
	/// <summary>
	/// Phase codes kept in input_status; they lie far below every button code, so a reader can tell
	/// a raw phase from a completed button press by value alone.
	/// </summary>
	public static int INPUT_NULL = 0;
	public static int INPUT_DOWN = 1000;
	public static int INPUT_DOWNING = 2000;
	public static int INPUT_UP = 3000;
	
	/// <summary>
	/// Pressed objects are scaled to SCALE_ZOOM, and released or abandoned ones to SCALE_OFF, not
	/// back to whatever scale they had before the press.
	/// </summary>
	static float SCALE_ZOOM = 0.95f;
	static float SCALE_OFF = 0.88f;
	
	/// <summary>
	/// Each button code is reported only when a collider whose GameObject name is exactly the
	/// constant's name is both pressed and released on; checkInputUp holds that name-to-code
	/// mapping.
	/// </summary>
	public static int INPUT_BUTTON_REVIEW = 20000000;
	public static int INPUT_BUTTON_SOUND_ON = 20000001;
	public static int INPUT_BUTTON_SOUND_OFF = 20000002;
	public static int INPUT_BUTTON_START = 20000003;
	public static int INPUT_BUTTON_BACK = 20000004;
	public static int INPUT_BUTTON_CLOSE = 20000005;
	public static int INPUT_BUTTON_SHARE = 20000006;
	public static int INPUT_BUTTON_CONFIG = 20000007;
	public static int INPUT_BUTTON_MESSAGE = 20000008;
	
	public static int INPUT_BUTTON_FORWARD = 20000009;
	public static int INPUT_BUTTON_RETRY = 20000010;
	public static int INPUT_BUTTON_LIST = 20000011;
	public static int INPUT_BUTTON_ANSWER = 20000012;
	public static int INPUT_BUTTON_NEXT = 20000013;
	public static int INPUT_BUTTON_HINT1 = 20000014;
	public static int INPUT_BUTTON_YES = 20000015;
	public static int INPUT_BUTTON_NO = 20000016;
	public static int INPUT_BUTTON_HOME = 20000017;
	public static int INPUT_BUTTON_HINT2 = 20000018;
	public static int INPUT_BUTTON_AD_CLOSE = 20000019;
	public static int INPUT_BUTTON_END = 20000020;
	public static int INPUT_BUTTON_YES1 = 20000021;
	public static int INPUT_BUTTON_NO1 = 20000022;
	public static int INPUT_BUTTON_RAKUTEN = 20000023;
	public static int INPUT_BUTTON_LINE_CLOSE = 20000024;
	public static int INPUT_BUTTON_LINE_COMPLETE = 20000025;
	public static int INPUT_BUTTON_LINE_LINK = 20000026;
	public static int INPUT_BUTTON_LINE_KEYGET = 20000027;
	public static int INPUT_BUTTON_LINE_COPY = 20000028;
	/// <summary>
	/// Codes are grouped by range: 10000000 for the show-word buttons, 20000000 for general
	/// buttons, 30000000 for input words, 40000000 for debug buttons and 50000000 for privacy.
	/// </summary>
	public static int INPUT_BUTTON_SHOW_WORD0 = 10000000;
	public static int INPUT_BUTTON_SHOW_WORD1 = 10000001;
	public static int INPUT_BUTTON_SHOW_WORD2 = 10000002;
	public static int INPUT_BUTTON_SHOW_WORD3 = 10000003;
	public static int INPUT_BUTTON_SHOW_WORD4 = 10000004;
	public static int INPUT_BUTTON_SHOW_WORD5 = 10000005;
	public static int INPUT_BUTTON_SHOW_WORD6 = 10000006;
	public static int INPUT_BUTTON_INPUT_WORD0 = 30000000;
	public static int INPUT_BUTTON_INPUT_WORD1 = 30000001;
	public static int INPUT_BUTTON_INPUT_WORD2 = 30000002;
	public static int INPUT_BUTTON_INPUT_WORD3 = 30000003;
	public static int INPUT_BUTTON_INPUT_WORD4 = 30000004;
	public static int INPUT_BUTTON_INPUT_WORD5 = 30000005;
	public static int INPUT_BUTTON_INPUT_WORD6 = 30000006;
	public static int INPUT_BUTTON_INPUT_WORD7 = 30000007;
	public static int INPUT_BUTTON_INPUT_WORD8 = 30000008;
	public static int INPUT_BUTTON_INPUT_WORD9 = 30000009;
	public static int INPUT_BUTTON_INPUT_WORD10 = 30000010;
	public static int INPUT_BUTTON_INPUT_WORD11 = 30000011;
	public static int INPUT_BUTTON_INPUT_WORD12 = 30000012;
	public static int INPUT_BUTTON_INPUT_WORD13 = 30000013;
	public static int INPUT_BUTTON_DEBUG0 = 40000000;
	public static int INPUT_BUTTON_DEBUG1 = 40000001;
	public static int INPUT_BUTTON_DEBUG2 = 40000002;
	public static int INPUT_BUTTON_DEBUG3 = 40000003;
	public static int INPUT_BUTTON_DEBUG4 = 40000004;
	public static int INPUT_BUTTON_PRIVACY = 50000000;
	
	/// <summary>
	/// Last value passed to setMode; it is read at the end of each Update pass.
	/// </summary>
	static int mode = 0;
	
	/// <summary>
	/// Every array has two slots, one per pointer, and is static, so all instances and readers
	/// share the same values; a status written here stays until Update overwrites it or clearInput
	/// runs.
	/// </summary>
	public static int[] input_status = new int[2];
	public static int[] input_down_status = new int[2];
	/// <summary>
	/// Holds realtimeSinceStartup while a press is in progress, and after release holds the press
	/// duration in seconds.
	/// </summary>
	public static float[] input_time = new float[2];
	/// <summary>
	/// Set to INPUT_BUTTON_FORWARD when a press starts on the object of that name, and reset to
	/// INPUT_NULL when that press is released or dragged off all colliders.
	/// </summary>
	public static int[] input_rollover_status = new int[2];
	/// <summary>
	/// Screen positions in pixels, truncated to int; the down and now values are both set on press,
	/// and now is updated while dragging.
	/// </summary>
	static int[] input_down_x = new int[2];
	static int[] input_down_y = new int[2];
	static int[] input_now_x = new int[2];
	static int[] input_now_y = new int[2];
	static int[] input_up_x = new int[2];
	static int[] input_up_y = new int[2];
	/// <summary>
	/// The same positions after conversion to world space through the main camera, with z dropped.
	/// </summary>
	static float[] input_world_down_x = new float[2];
	static float[] input_world_down_y = new float[2];
	static float[] input_world_now_x = new float[2];
	static float[] input_world_now_y = new float[2];
	static float[] input_world_up_x = new float[2];
	static float[] input_world_up_y = new float[2];
	
	Vector2 tapPoint2D;
	private Collider2D collision2D;
	RaycastHit2D hit2D;
	/// <summary>
	/// The object shrunk by the current press; it is kept across frames so that release or drag-off
	/// can restore its scale, and checkInputUp can compare its name.
	/// </summary>
	GameObject hitObject2D;
	int first;
	int last;
	Camera Camera;
	/// <summary>
	/// Chooses which branch of Update runs; only Start assigns it, and it sets touch.
	/// </summary>
	int input_type;

	public enum INPUT_TYPE {
		TYPE_TOUCH,
		TYPE_MOUSE
	}

	/// <summary>
	/// Finds the camera that Update needs for every screen-to-world conversion, then selects single
	/// mode, which turns multi-touch off.
	/// </summary>
	void Start () {

		input_type = (int)INPUT_TYPE.TYPE_TOUCH;
		// GameObject.Find returns null if no object exists at this hierarchy path, and the
		// GetComponent call then throws.
		Camera = GameObject.Find("System/Main Camera").GetComponent<Camera>();
		setMode(MODE_SINGLE);
	}

	void Update () {
		int i;
		int n;

		if( input_type == (int)INPUT_TYPE.TYPE_TOUCH ) {

			// Only the first touch is processed, so slot 1 is never written here. With no touches
			// the loop does nothing, and the previous status, for example a button code from the
			// last release, carries over into later frames.
			n = Input.touchCount;
			if( n > 1 ) { n = 1; }

			for( i=0; i<n; i++ ) {
				
				// A new touch reports INPUT_DOWN; if it lands on an object, the block below
				// changes that to INPUT_NULL.
				if( Input.GetTouch(i).phase == TouchPhase.Began ) {
					//タッチ開始
					input_status[i] = INPUT_DOWN;
					input_time[i] = Time.realtimeSinceStartup * 1;
					
					// Unity widens the touch position to a Vector3 with z 0 for the camera call,
					// and the result is narrowed back to a Vector2.
					tapPoint2D = Camera.ScreenToWorldPoint(Input.GetTouch(i).position);
					
					collision2D = Physics2D.OverlapPoint(tapPoint2D);
					
					input_down_x[i] = (int)Input.GetTouch(i).position.x;
					input_down_y[i] = (int)Input.GetTouch(i).position.y;
					input_now_x[i] = (int)Input.GetTouch(i).position.x;
					input_now_y[i] = (int)Input.GetTouch(i).position.y;
					
					input_world_down_x[i] = tapPoint2D.x;
					input_world_down_y[i] = tapPoint2D.y;
					input_world_now_x[i] = tapPoint2D.x;
					input_world_now_y[i] = tapPoint2D.y;
					
					// OverlapPoint only decides whether any collider lies under the point; the
					// object actually used comes from the downward ray below and may differ when
					// colliders overlap.
					if(collision2D){
						// オブジェクトを取得
						hit2D = Physics2D.Raycast(tapPoint2D, -Vector2.up);
		
						// A ray starting inside a collider reports that collider, so a press on an
						// object normally hits it here.
						if(hit2D){
							// This is always true at this point, because the status was just set
							// to INPUT_DOWN. INPUT_DOWN therefore survives the frame only when the
							// press misses every object.
							if(input_status[i] == INPUT_DOWN){
								hit2D.collider.gameObject.transform.localScale = new Vector2(SCALE_ZOOM, SCALE_ZOOM);
								hitObject2D = hit2D.collider.gameObject;

								input_status[i] = INPUT_NULL;
							}
							// The forward button is signalled through the rollover array while it
							// is held, not through a code from checkInputUp.
							if("INPUT_BUTTON_FORWARD" == hit2D.collider.gameObject.name){
								input_rollover_status[i] = INPUT_BUTTON_FORWARD;
							}
						}
					}
				} else if( Input.GetTouch(i).phase == TouchPhase.Moved ) {
					//タッチ中
					input_status[i] = INPUT_DOWNING;
		
					// A moving touch reports INPUT_DOWNING, unless it is over an object other than
					// the forward button, in which case it is set to INPUT_NULL below.
					tapPoint2D = Camera.ScreenToWorldPoint(Input.GetTouch(i).position);
					
					collision2D = Physics2D.OverlapPoint(tapPoint2D);

					input_now_x[i] = (int)Input.GetTouch(i).position.x;
					input_now_y[i] = (int)Input.GetTouch(i).position.y;

					input_world_now_x[i] = tapPoint2D.x;
					input_world_now_y[i] = tapPoint2D.y;

					if(collision2D){
						// オブジェクトを取得
						hit2D = Physics2D.Raycast(tapPoint2D, -Vector2.up);
						
						if(hit2D){
							// The empty branch keeps INPUT_DOWNING while the pointer is over the
							// forward button.
							if("INPUT_BUTTON_FORWARD" == hit2D.collider.gameObject.name){
							}else{
								input_status[i] = INPUT_NULL;
							}
						}
					}else if(hitObject2D != null){
						// Dragging off every collider cancels the press. The object's scale is
						// restored and hitObject2D is cleared, so a later release over it yields
						// INPUT_UP and no button code.
						hitObject2D.transform.localScale = new Vector2(SCALE_OFF, SCALE_OFF);
						hitObject2D = null;
						input_rollover_status[i] = INPUT_NULL;
					}
				} else if( Input.GetTouch(i).phase == TouchPhase.Ended ) {
					//タッチ終了
					input_status[i] = INPUT_UP;
		
					// Turns the stored start time into the press length. For example, pressed at
					// 12.5 s and released at 13.1 s gives 0.6.
					input_time[i] = (float)(Time.realtimeSinceStartup * 1.0) - input_time[i];
		
					tapPoint2D = Camera.ScreenToWorldPoint(Input.GetTouch(i).position);
					
					collision2D = Physics2D.OverlapPoint(tapPoint2D);
		
					input_up_x[i] = (int)Input.GetTouch(i).position.x;
					input_up_y[i] = (int)Input.GetTouch(i).position.y;
		
					input_world_up_x[i] = tapPoint2D.x;
					input_world_up_y[i] = tapPoint2D.y;

					if(collision2D) {
						// オブジェクトを取得
						hit2D = Physics2D.Raycast(tapPoint2D, -Vector2.up);
		
						// A button code needs both a hit at the release point and a press that
						// started on an object and was not cancelled by dragging off.
						if(hit2D && hitObject2D != null){
							// Must run before hitObject2D is cleared, because checkInputUp
							// compares the name of the released-on object with the name of the
							// pressed one.
							checkInputUp(i);
							
							hitObject2D.transform.localScale = new Vector2(SCALE_OFF, SCALE_OFF);
							hitObject2D = null;
							input_rollover_status[i] = INPUT_NULL;
						}
					}else if(hitObject2D != null){
						hitObject2D.transform.localScale = new Vector2(SCALE_OFF, SCALE_OFF);
						hitObject2D = null;
						input_rollover_status[i] = INPUT_NULL;
					}
					
				} else {
					// Stationary and Canceled phases land here, so a finger held still reports
					// INPUT_NULL, not INPUT_DOWNING.
					input_status[i] = INPUT_NULL;
				}
			}
			// In single mode, slot 1 is cleared whenever it equals slot 0. For example, if both
			// hold INPUT_UP, slot 1 becomes INPUT_NULL, so a matching value is reported once.
			if (mode == MODE_SINGLE){
				if (input_status[0] == input_status[1]){
					input_status[1] = INPUT_NULL;
				}
			}
		}

		
		if( input_type == (int)INPUT_TYPE.TYPE_MOUSE ) {
			// Only button index 0, the left mouse button, is polled.
			n = 1;
		
			for( i=0; i<n; i++ ) {
				
				// Mirrors the touch Began branch, with the mouse position used instead of the
				// touch position.
				if( Input.GetMouseButtonDown(i) ) {
					//入力開始
					input_status[i] = INPUT_DOWN;
					input_time[i] = Time.realtimeSinceStartup * 1;
					
					tapPoint2D = Camera.ScreenToWorldPoint(Input.mousePosition);
					
					collision2D = Physics2D.OverlapPoint(tapPoint2D);
					
					input_down_x[i] = (int)Input.mousePosition.x;
					input_down_y[i] = (int)Input.mousePosition.y;
					input_now_x[i] = (int)Input.mousePosition.x;
					input_now_y[i] = (int)Input.mousePosition.y;

					input_world_down_x[i] = tapPoint2D.x;
					input_world_down_y[i] = tapPoint2D.y;
					input_world_now_x[i] = tapPoint2D.x;
					input_world_now_y[i] = tapPoint2D.y;
					
					if(collision2D){
						// オブジェクトを取得
						hit2D = Physics2D.Raycast(tapPoint2D, -Vector2.up);
		
						if(hit2D){
							if(input_status[i] == INPUT_DOWN){
								hit2D.collider.gameObject.transform.localScale = new Vector2(SCALE_ZOOM, SCALE_ZOOM);
								hitObject2D = hit2D.collider.gameObject;
								
								input_status[i] = INPUT_NULL;
							}
							if("INPUT_BUTTON_FORWARD" == hit2D.collider.gameObject.name){
								input_rollover_status[i] = INPUT_BUTTON_FORWARD;
							}
						}
					}
				} else if( Input.GetMouseButton(i) ) {
					//入力中
					input_status[i] = INPUT_DOWNING;
		
					tapPoint2D = Camera.ScreenToWorldPoint(Input.mousePosition);
					
					collision2D = Physics2D.OverlapPoint(tapPoint2D);

					input_now_x[i] = (int)Input.mousePosition.x;
					input_now_y[i] = (int)Input.mousePosition.y;

					input_world_now_x[i] = tapPoint2D.x;
					input_world_now_y[i] = tapPoint2D.y;

					if(collision2D){
						// オブジェクトを取得
						hit2D = Physics2D.Raycast(tapPoint2D, -Vector2.up);
						
						if(hit2D){
							if("INPUT_BUTTON_FORWARD" == hit2D.collider.gameObject.name){
							}else{
								input_status[i] = INPUT_NULL;
							}
						}
					}else if(hitObject2D != null){
						hitObject2D.transform.localScale = new Vector2(SCALE_OFF, SCALE_OFF);
						hitObject2D = null;
						input_rollover_status[i] = INPUT_NULL;
					}
				} else if( Input.GetMouseButtonUp(i) ) {
					//入力終了
					input_status[i] = INPUT_UP;
		
					// Same duration calculation as for touch: release time minus the stored press
					// time.
					input_time[i] = (float)(Time.realtimeSinceStartup * 1.0) - input_time[i];
		
					tapPoint2D = Camera.ScreenToWorldPoint(Input.mousePosition);
					
					collision2D = Physics2D.OverlapPoint(tapPoint2D);
		
					input_up_x[i] = (int)Input.mousePosition.x;
					input_up_y[i] = (int)Input.mousePosition.y;

					input_world_up_x[i] = tapPoint2D.x;
					input_world_up_y[i] = tapPoint2D.y;

					if(collision2D) {
						// オブジェクトを取得
						hit2D = Physics2D.Raycast(tapPoint2D, -Vector2.up);

						if(hit2D && hitObject2D != null){
							checkInputUp(i);
							
							hitObject2D.transform.localScale = new Vector2(SCALE_OFF, SCALE_OFF);
							hitObject2D = null;
							input_rollover_status[i] = INPUT_NULL;
						}
					}else if(hitObject2D != null){
						hitObject2D.transform.localScale = new Vector2(SCALE_OFF, SCALE_OFF);
						hitObject2D = null;
						input_rollover_status[i] = INPUT_NULL;
					}
					
				} else {
					//入力なし
					input_status[i] = INPUT_NULL;
				}
			}
			if (mode == MODE_SINGLE){
				if (input_status[0] == input_status[1]){
					input_status[1] = INPUT_NULL;
				}
			}
		}
	}
	
	/// <summary>
	/// Any other value still becomes the mode but leaves Input.multiTouchEnabled as it was.
	/// </summary>
	static void setMode(int mode_param){
		if(mode_param == MODE_SINGLE){
			Input.multiTouchEnabled = false;
		}else if(mode_param == MODE_DOUBLE){
			Input.multiTouchEnabled = true;
		}
		mode = mode_param;
	}
	
	/// <summary>
	/// Resets both slots to INPUT_NULL so that a handled button code or phase is not seen again on
	/// later frames; positions, times and rollover state are left unchanged.
	/// </summary>
	public static void clearInput(){
		input_status[0] = INPUT_NULL;
		input_status[1] = INPUT_NULL;
	}
	
	/// <summary>
	/// Straight-line distance between two points. For example, (0, 0) and (3, 4) give 5.
	/// </summary>
	static float checkInputDistance(float dx,float dy,float nx, float ny){
		return Vector2.Distance(new Vector2(dx, dy),  new Vector2(nx, ny));
	}
	
	/// <summary>
	/// Compares the name of the object under the release point with the name of the pressed object.
	/// When both equal one of the button constant names, it writes that constant into slot i. The
	/// names tested are all different, so at most one branch fires, and with no match the status
	/// stays INPUT_UP.
	/// </summary>
	void checkInputUp(int i){
		// Requiring both names to match means a press that starts on one button and ends on
		// another yields no code.
		if("INPUT_BUTTON_REVIEW" == hit2D.collider.gameObject.name && "INPUT_BUTTON_REVIEW" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_REVIEW;
		}
		if("INPUT_BUTTON_SOUND_ON" == hit2D.collider.gameObject.name && "INPUT_BUTTON_SOUND_ON" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_SOUND_ON;
		}
		if("INPUT_BUTTON_SOUND_OFF" == hit2D.collider.gameObject.name && "INPUT_BUTTON_SOUND_OFF" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_SOUND_OFF;
		}

		if("INPUT_BUTTON_START" == hit2D.collider.gameObject.name && "INPUT_BUTTON_START" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_START;
		}
		if("INPUT_BUTTON_BACK" == hit2D.collider.gameObject.name && "INPUT_BUTTON_BACK" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_BACK;
		}
		if("INPUT_BUTTON_CLOSE" == hit2D.collider.gameObject.name && "INPUT_BUTTON_CLOSE" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_CLOSE;
		}
		if("INPUT_BUTTON_SHARE" == hit2D.collider.gameObject.name && "INPUT_BUTTON_SHARE" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_SHARE;
		}
		if("INPUT_BUTTON_CONFIG" == hit2D.collider.gameObject.name && "INPUT_BUTTON_CONFIG" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_CONFIG;
		}
		if("INPUT_BUTTON_MESSAGE" == hit2D.collider.gameObject.name && "INPUT_BUTTON_MESSAGE" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_MESSAGE;
		}
		// INPUT_BUTTON_FORWARD has no branch here, so releasing on it leaves INPUT_UP and it is
		// reported only through the rollover array.
		if("INPUT_BUTTON_RETRY" == hit2D.collider.gameObject.name && "INPUT_BUTTON_RETRY" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_RETRY;
		}
		if("INPUT_BUTTON_LIST" == hit2D.collider.gameObject.name && "INPUT_BUTTON_LIST" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_LIST;
		}
		if("INPUT_BUTTON_ANSWER" == hit2D.collider.gameObject.name && "INPUT_BUTTON_ANSWER" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_ANSWER;
		}
		if("INPUT_BUTTON_NEXT" == hit2D.collider.gameObject.name && "INPUT_BUTTON_NEXT" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_NEXT;
		}
		if("INPUT_BUTTON_HINT1" == hit2D.collider.gameObject.name && "INPUT_BUTTON_HINT1" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_HINT1;
		}
		if("INPUT_BUTTON_YES" == hit2D.collider.gameObject.name && "INPUT_BUTTON_YES" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_YES;
		}
		if("INPUT_BUTTON_NO" == hit2D.collider.gameObject.name && "INPUT_BUTTON_NO" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_NO;
		}
		if("INPUT_BUTTON_HOME" == hit2D.collider.gameObject.name && "INPUT_BUTTON_HOME" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_HOME;
		}
		if("INPUT_BUTTON_HINT2" == hit2D.collider.gameObject.name && "INPUT_BUTTON_HINT2" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_HINT2;
		}
		if("INPUT_BUTTON_AD_CLOSE" == hit2D.collider.gameObject.name && "INPUT_BUTTON_AD_CLOSE" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_AD_CLOSE;
		}
		if("INPUT_BUTTON_END" == hit2D.collider.gameObject.name && "INPUT_BUTTON_END" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_END;
		}
		if("INPUT_BUTTON_YES1" == hit2D.collider.gameObject.name && "INPUT_BUTTON_YES1" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_YES1;
		}
		if("INPUT_BUTTON_NO1" == hit2D.collider.gameObject.name && "INPUT_BUTTON_NO1" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_NO1;
		}
		if("INPUT_BUTTON_RAKUTEN" == hit2D.collider.gameObject.name && "INPUT_BUTTON_RAKUTEN" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_RAKUTEN;
		}
		if("INPUT_BUTTON_LINE_CLOSE" == hit2D.collider.gameObject.name && "INPUT_BUTTON_LINE_CLOSE" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_LINE_CLOSE;
		}
		if("INPUT_BUTTON_LINE_COMPLETE" == hit2D.collider.gameObject.name && "INPUT_BUTTON_LINE_COMPLETE" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_LINE_COMPLETE;
		}
		if("INPUT_BUTTON_LINE_LINK" == hit2D.collider.gameObject.name && "INPUT_BUTTON_LINE_LINK" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_LINE_LINK;
		}
		if("INPUT_BUTTON_LINE_KEYGET" == hit2D.collider.gameObject.name && "INPUT_BUTTON_LINE_KEYGET" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_LINE_KEYGET;
		}
		if("INPUT_BUTTON_LINE_COPY" == hit2D.collider.gameObject.name && "INPUT_BUTTON_LINE_COPY" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_LINE_COPY;
		}

		if("INPUT_BUTTON_SHOW_WORD0" == hit2D.collider.gameObject.name && "INPUT_BUTTON_SHOW_WORD0" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_SHOW_WORD0;
		}
		if("INPUT_BUTTON_SHOW_WORD1" == hit2D.collider.gameObject.name && "INPUT_BUTTON_SHOW_WORD1" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_SHOW_WORD1;
		}
		if("INPUT_BUTTON_SHOW_WORD2" == hit2D.collider.gameObject.name && "INPUT_BUTTON_SHOW_WORD2" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_SHOW_WORD2;
		}
		if("INPUT_BUTTON_SHOW_WORD3" == hit2D.collider.gameObject.name && "INPUT_BUTTON_SHOW_WORD3" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_SHOW_WORD3;
		}
		if("INPUT_BUTTON_SHOW_WORD4" == hit2D.collider.gameObject.name && "INPUT_BUTTON_SHOW_WORD4" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_SHOW_WORD4;
		}
		if("INPUT_BUTTON_SHOW_WORD5" == hit2D.collider.gameObject.name && "INPUT_BUTTON_SHOW_WORD5" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_SHOW_WORD5;
		}
		if("INPUT_BUTTON_SHOW_WORD6" == hit2D.collider.gameObject.name && "INPUT_BUTTON_SHOW_WORD6" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_SHOW_WORD6;
		}

		if("INPUT_BUTTON_INPUT_WORD0" == hit2D.collider.gameObject.name && "INPUT_BUTTON_INPUT_WORD0" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_INPUT_WORD0;
		}
		if("INPUT_BUTTON_INPUT_WORD1" == hit2D.collider.gameObject.name && "INPUT_BUTTON_INPUT_WORD1" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_INPUT_WORD1;
		}
		if("INPUT_BUTTON_INPUT_WORD2" == hit2D.collider.gameObject.name && "INPUT_BUTTON_INPUT_WORD2" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_INPUT_WORD2;
		}
		if("INPUT_BUTTON_INPUT_WORD3" == hit2D.collider.gameObject.name && "INPUT_BUTTON_INPUT_WORD3" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_INPUT_WORD3;
		}
		if("INPUT_BUTTON_INPUT_WORD4" == hit2D.collider.gameObject.name && "INPUT_BUTTON_INPUT_WORD4" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_INPUT_WORD4;
		}
		if("INPUT_BUTTON_INPUT_WORD5" == hit2D.collider.gameObject.name && "INPUT_BUTTON_INPUT_WORD5" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_INPUT_WORD5;
		}
		if("INPUT_BUTTON_INPUT_WORD6" == hit2D.collider.gameObject.name && "INPUT_BUTTON_INPUT_WORD6" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_INPUT_WORD6;
		}
		if("INPUT_BUTTON_INPUT_WORD7" == hit2D.collider.gameObject.name && "INPUT_BUTTON_INPUT_WORD7" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_INPUT_WORD7;
		}
		if("INPUT_BUTTON_INPUT_WORD8" == hit2D.collider.gameObject.name && "INPUT_BUTTON_INPUT_WORD8" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_INPUT_WORD8;
		}
		if("INPUT_BUTTON_INPUT_WORD9" == hit2D.collider.gameObject.name && "INPUT_BUTTON_INPUT_WORD9" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_INPUT_WORD9;
		}
		if("INPUT_BUTTON_INPUT_WORD10" == hit2D.collider.gameObject.name && "INPUT_BUTTON_INPUT_WORD10" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_INPUT_WORD10;
		}
		if("INPUT_BUTTON_INPUT_WORD11" == hit2D.collider.gameObject.name && "INPUT_BUTTON_INPUT_WORD11" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_INPUT_WORD11;
		}
		if("INPUT_BUTTON_INPUT_WORD12" == hit2D.collider.gameObject.name && "INPUT_BUTTON_INPUT_WORD12" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_INPUT_WORD12;
		}
		if("INPUT_BUTTON_INPUT_WORD13" == hit2D.collider.gameObject.name && "INPUT_BUTTON_INPUT_WORD13" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_INPUT_WORD13;
		}
		if("INPUT_BUTTON_DEBUG0" == hit2D.collider.gameObject.name && "INPUT_BUTTON_DEBUG0" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_DEBUG0;
		}
		if("INPUT_BUTTON_DEBUG1" == hit2D.collider.gameObject.name && "INPUT_BUTTON_DEBUG1" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_DEBUG1;
		}
		if("INPUT_BUTTON_DEBUG2" == hit2D.collider.gameObject.name && "INPUT_BUTTON_DEBUG2" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_DEBUG2;
		}
		if("INPUT_BUTTON_DEBUG3" == hit2D.collider.gameObject.name && "INPUT_BUTTON_DEBUG3" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_DEBUG3;
		}
		if("INPUT_BUTTON_DEBUG4" == hit2D.collider.gameObject.name && "INPUT_BUTTON_DEBUG4" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_DEBUG4;
		}
		// The privacy button, in its own 50000000 range, is the last name tested.
		if("INPUT_BUTTON_PRIVACY" == hit2D.collider.gameObject.name && "INPUT_BUTTON_PRIVACY" == hitObject2D.name){
			input_status[i] = INPUT_BUTTON_PRIVACY;
		}
	}
}
