/*
 * Shows dialogs through DialogManager from comma-joined strings sent by SendMessage.
 * showDialogLineCopy reads "message,button", while showDialogReviewAuto reads five fields and
 * sends reviewCall to MainProcessCode when the dialog returns false.
 */
using UnityEngine;

public class NativeDialogCode : MonoBehaviour{
	void Start(){
	}

	void Update(){
	}

	void showDialogLineCopy(string str){
		string [] s = str.Split(',');

		string mes = s[0];
		DialogManager.Instance.SetLabel(string.Empty,string.Empty,s[1]);
		DialogManager.Instance.ShowSubmitDialog(mes,((bool result) =>{}));
	}

	void showDialogReviewAuto(string str){
		string [] s = str.Split(',');

		string mes   = s[0];
		string title = s[1];
		DialogManager.Instance.SetLabel(s[3],s[2],s[4]);
		DialogManager.Instance.ShowSelectDialog(mes,title,((bool result) =>{
			if(!result){
				GameObject.Find("System/MainProcessCode").SendMessage("reviewCall");
			}
		}));
	}
}
