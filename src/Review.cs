/*
 * Opens external destinations from buttons: a review page, another apps page, or a mail client
 * with a prepared subject. Start must run before the buttons are used, since it fills in the URLs
 * and subject. Each Pre method marks the interstitial as excluded when ads are on, then dispatches
 * to ReviewAction by a menu key.
 */
using UnityEngine;


public class Review : MonoBehaviour
{

	private string review_url;//アプリリンク番号

	private string asobi_url;

	public string subject; // メールの件名
	public string email = "None";

	void Start()
	{
		review_url = Act.ActData.GetString("reviewurl");//アプリリンク番号
		asobi_url = "http://moreapps.example/";

		email = "support@mail.example";
		subject = "脱出FullCourse_android：不具合報告";
		// The subject is URL-escaped for the mailto link, and each '+' from an escaped space
		// becomes %20, which mail clients read as a space; a fixed suffix follows.
		subject = WWW.EscapeURL(subject).Replace("+", "%20");
		subject = subject + "ver102";
	}

	// --------------
	//レビュー促し

	public void PreReview(){

		//キックボイス
		AudioController.Play ("up");
		//告知広告
		if (AdUtility.IsAd) {
			AdInterstitial.IsExclusion = true;
		}
		ReviewAction ("Review");
	}

	// --------------
	//ほかの遊び
	public void PreAsobi(){

		//告知広告
		if (AdUtility.IsAd) {
			AdInterstitial.IsExclusion = true;
		}
		ReviewAction ("Asobi");
	}

	public void PreReport(){

		//キックボイス
		AudioController.Play ("up");
		if (AdUtility.IsAd) {
			AdInterstitial.IsExclusion = true;
		}
		// メーラー(メール)を呼び出し
		ReviewAction ("Report");
	}
	// --------
	// 行き先URL
	void ReviewAction (string menu)
	{

		// A key that matches no case does nothing.
		switch (menu) {
		case "Review":
			// The first review press records ReviewFin as 1; both branches open the same page, so
			// the flag only remembers that the review page was opened.
			if (PlayerPrefs.GetInt ("ReviewFin") != 1) {
				PlayerPrefs.SetInt ("ReviewFin" , 1);
				Application.OpenURL (review_url);
			} else if (PlayerPrefs.GetInt ("ReviewFin") == 1) {
				Application.OpenURL (review_url);

			}
				break;
			
		case "Report":
			
			Application.OpenURL ("mailto:" + email + "?subject=" + subject);
			break;

		case "Asobi":
			Application.OpenURL (asobi_url);
			break;
		}
	}
}
