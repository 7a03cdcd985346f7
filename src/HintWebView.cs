/*
 * Wraps the WebViewObject on the same GameObject to show a hint page for a stage, with an optional
 * frame object shown alongside it. Awake sets up the web view and hides the frame; Init loads the
 * page once per component, while Reload loads it on every call. Show and Hide toggle visibility
 * and the rectangle ad in opposite directions and run optional coroutine hooks. Visibility lives
 * in a static flag, so all instances share IsView.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[RequireComponent(typeof(WebViewObject))]
public class HintWebView : MonoBehaviour
{
	[SerializeField] private GameObject frame;
	[SerializeField] private bool isanswer = true;
	public bool IsVisibility
	{
		get { return IsView; }
		// Setting true while the web view is missing leaves IsView false, and the frame follows
		// IsView rather than the value passed in.
		set
		{
			IsView = value;
			if (webviewobj != null)
			{
				webviewobj.SetVisibility(value);
			}
			else
			{
				IsView = false;
			}
			if (frame != null)
			{
				frame.SetActive(IsView);
			}
		}
	}
	/// <summary>
	/// Static, so the last instance to change visibility decides the value read everywhere.
	/// </summary>
	public static bool IsView { get; private set; }
	public string __url;
	public Func<IEnumerator> show_delegate;
	public Func<IEnumerator> hide_delegate;
	private WebViewObject webviewobj;
	private bool isinit;
	//カメラ座標系(スクロールしないのがわかった)
	int top;
	static Action<string> qa;
	void Awake()
	{
		webviewobj = gameObject.GetComponent<WebViewObject>();
		if (webviewobj != null)
		{
			// Messages sent from the page's script are only logged.
			webviewobj.Init((msg) =>
			{
				Debug.Log(string.Format("CallFromJS[{0}]", msg));

			}, false, string.Empty, null, null, true);
		}
		if (frame != null)
		{
			frame.SetActive(false);
		}
	}

	// Use this for initialization
	void Start()
	{
		var ui_camera = GameObject.FindGameObjectWithTag("UICamera").GetComponent<Camera>();
		var p = ui_camera.WorldToScreenPoint(transform.position);
		// Converts the position to a distance from the top of the screen, since screen y grows
		// upward: with height 1920 and y 1500, top is 420.
		top = Mathf.CeilToInt(Screen.height - p.y);
	}

	public void Init(int id)
	{
		if (webviewobj != null)
		{
			if (!isinit)
			{
				try
				{
					// The URL joins the base address, the stage id and whether ads are on; id 3
					// with ads off ends in stage=3&adenable=adoff.
					string url = PublicMethod.StringBuild(new object[] { ServerExamination.BaseURL, "hint.php", "?os=", "android", "&stage=", id, "&adenable=", AdUtility.IsAd ? "adon" : "adoff" });
					this.__url = url;
					webviewobj.LoadURLWithData(url);
					Debug.Log(url);
					try
					{
						// isinit is set only after the load call returns, so a load that throws
						// leaves it false and a later Init tries again; exceptions are swallowed
						// either way.
						isinit = true;
						// Leaves a top margin of 100 and none on the other sides.
						webviewobj.SetMargins(0, 100, 0, 0);
					}
					catch (Exception)
					{
					}
				}
				catch (Exception)
				{
				}
			}
		}
	}
	/// <summary>
	/// Same URL and margins as Init but without the once-only guard, so each call loads the page
	/// again.
	/// </summary>
	public void Reload(int id)
	{
		if (webviewobj != null)
		{
			try
			{
				string url = PublicMethod.StringBuild(new object[] { ServerExamination.BaseURL, "hint.php", "?os=", "android", "&stage=", id, "&adenable=", AdUtility.IsAd ? "adon" : "adoff" });
				this.__url = url;
				webviewobj.LoadURLWithData(url);
				Debug.Log(url);
				try
				{
					webviewobj.SetMargins(0, 100, 0, 0);
				}
				catch (Exception)
				{
				}
			}
			catch (Exception)
			{
			}
		}
	}
	public void Show()
	{
		IsVisibility = true;
		AdManager.Instance.RectangleHide("レクタングル");
		if (show_delegate != null)
		{
			StartCoroutine(IShowEventStart());
		}
	}
	private IEnumerator IShowEventStart()
	{
		yield return StartCoroutine(show_delegate());
	}
	public void Hide()
	{
		AdManager.Instance.RectangleShow("レクタングル");
		// IHideEventStart runs even without a hook; the view is hidden only after the hook's
		// coroutine completes, so a closing effect can play while the page is still visible.
		StartCoroutine(IHideEventStart());
	}
	private IEnumerator IHideEventStart()
	{
		if (hide_delegate != null)
		{
			yield return StartCoroutine(hide_delegate());
		}
		IsVisibility = false;

	}
}
