/*
 * Tracks per-stage progress as a chapter counter in PlayerPrefs and restores a scene from it by
 * switching configured object groups on and off. Each SaveData entry in the save list stands for
 * one chapter and is indexed by that counter.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;


public class SimpleSaveSystem : MonoBehaviour {

	// 保存するデータ
	// 保存したいシーンのオブジェクトをInspectorに設定
	[System.Serializable]
	public class SaveData{
		public GameObject[] stage_objects;//リザルトを向かえた時に使う
		public GameObject[] init_objects;//コンティニュー時に使う
	};
	// シーンに存在するチャプターのデータ
	public System.Collections.Generic.List<SaveData> save;

	//コンティニュー時（デフォルトで動かしておく
	public void SaveGame () {
		// Each call adds one to the current stage's counter (keys stage01_chapter to
		// stage05_chapter); other stage numbers save nothing. Two calls on stage 2 leave
		// stage02_chapter at 2.
		int num = 0;
		switch (GameEngine.stage_num) {
		case 1:
			//チャプターをキーにして保存しておく
			num = PlayerPrefs.GetInt ("stage01_chapter",0);
			num+=1;
			PlayerPrefs.SetInt ("stage01_chapter",num);
			break;
		case 2:
			num = PlayerPrefs.GetInt ("stage02_chapter",0);
			num+=1;
			PlayerPrefs.SetInt ("stage02_chapter",num);
			break;
		case 3:
			
			num = PlayerPrefs.GetInt ("stage03_chapter",0);
			num+=1;
			PlayerPrefs.SetInt ("stage03_chapter",num);
			break;
		case 4:
			num = PlayerPrefs.GetInt ("stage04_chapter",0);
			num+=1;
			PlayerPrefs.SetInt ("stage04_chapter",num);
			break;
		case 5:
			num = PlayerPrefs.GetInt ("stage05_chapter",0);
			num+=1;
			PlayerPrefs.SetInt ("stage05_chapter",num);
			break;
		default:
			break;
		}
	}

	//リザルトから始める場合は、リザルト前の記録を一度すべて解除しておく
	public IEnumerator LoadGame (int stage_num){
		
		// The key is built by concatenation and matches the saved keys for stages 1 to 9; stage 3
		// reads stage03_chapter, defaulting to 0.
		int chapter = PlayerPrefs.GetInt ("stage0"+stage_num+"_chapter",0);


		// Stage objects of every chapter are hidden first, then only the saved chapter's init
		// objects are shown; chapter must be below save.Count.
		for (int s = 0; s < save.Count; s++) {
			for (int i = 0; i < save [s].stage_objects.Length; i++) {
				save [s].stage_objects [i].SetActive (false);
			}
		}

		for (int i = 0; i < save [chapter].init_objects.Length; i++) {
			save [chapter].init_objects [i].SetActive (true);

		}



		// Everything above runs in the coroutine's first step, so a caller must start it with
		// StartCoroutine for any of it to happen.
		yield return null;
	}



}
