/*
 * Plays dialogue: SelectEvent picks a named TextSetting.Data from the stage, cmn or item table,
 * then each TextChange shows the entry at text_cnt and advances it. The tap button appears while
 * more lines follow, and the close button once the next entry is "End", when text_cnt returns to
 * 0.
 */
using UnityEngine;

public class SerifuManager : MonoBehaviour {
	
	[SerializeField] GameManager GM;

	public int text_cnt;

	private TextSetting.Data data;
	[SerializeField] UILabel serifu_label;

	[SerializeField]TextSetting cmn,item,stage;
	public void SelectEvent(string name, string mode = "stage")
	{
		//データの参照場所を選択し、
		if (mode == "stage") {
			// The last entry with a matching name wins; with no match, or an unknown mode, data
			// keeps its previous value.
			for (int i = 0; i < stage.data.Length; i++) {
				if (stage.data[i].name == name) {
					data = stage.data[i];
				}
			}
		} else if (mode == "cmn") {
			for (int i = 0; i < cmn.data.Length; i++) {
				if (cmn.data[i].name == name) {
					data = cmn.data[i];
				}
			}
		} else if (mode == "item") {
			for (int i = 0; i < item.data.Length; i++) {
				if (item.data[i].name == name) {
					data = item.data[i];
				}
			}
		}
	}
	
	public void TextChange(int num = 0)
	{

		//tap画像を非表示化
		GM.Interface.tool.btn_tap.SetActive (false);
		GM.Interface.tool.upscreen_close.SetActive(false);


		if (num != 0) {//サイズが0ではない場合は

			//値はそのまま代入する。
			text_cnt = num;

		} 
		//次のデータが”End”だったら
		if (data.param [text_cnt + 1].chara.ToString () == "End") {
			GM.Interface.tool.btn_tap.SetActive (false);
			Invoke("InvokeCloseShow", 0.001f);

			//textValueと合うtextを呼び出す
			TextProcessing(text_cnt);
			text_cnt = 0;
		} else {

			Invoke("InvokeTapShow", 0.001f);
			GM.Interface.tool.upscreen_close.SetActive(false);

			//textValueと合うtextを呼び出す
			TextProcessing(text_cnt);
		}
	}

	void InvokeTapShow()
	{
		GM.Interface.tool.btn_tap.SetActive (true);
	}

	void InvokeCloseShow()
	{
		GM.Interface.tool.upscreen_close.SetActive(true);
	}


	void TextProcessing(int num)
	{
		//表示位置を参照
		string pos = data.param [num].pos.ToString ();
		string chara = data.param [num].chara.ToString ();
		
		//serifu_labelの基点を表示位置に。
		if(pos == "Left") {
			serifu_label.pivot = UIWidget.Pivot.TopLeft;
		} else if (pos == "Right") {
			serifu_label.pivot = UIWidget.Pivot.TopLeft;
		} else if (pos == "Center") {
			serifu_label.pivot = UIWidget.Pivot.Top;
		}

		// Entries marked "Event" change neither the label nor text_cnt.
		if (chara != "Event") {
			GM.Chara.CharaOn(chara, pos);
			serifu_label.text = data.param[num].text;
			text_cnt++;
		}
	}

	public string SetAction()
	{
		return data.param [text_cnt].eve;
	}
}
