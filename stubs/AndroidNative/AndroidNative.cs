// Stand-in for the Android native plug-in's Facebook, Twitter and Google +1 services: no service is
// reached. They answer as the service does for a user who accepts (set accept to false for one who
// does not); a dialog takes the app's focus, and its answer comes on the next frame.
using System;
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	static T _instance;
	public bool accept = true;
	protected Action pending;

	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				var holder = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(holder);
				_instance = holder.AddComponent<T>();
			}
			return _instance;
		}
	}

	protected void Update()
	{
		var answer = pending;
		pending = null;
		if (answer != null)
			answer();
	}
}

public static class SA_StatusBar
{
	public static string text;
}

public class FBResult { }

public class FBAppRequestResult
{
	public bool IsSucceeded;
}

public class SPFacebook : SA_Singleton<SPFacebook>
{
	public event Action OnInitCompleteAction;
	public event Action<bool> OnFocusChangedAction;
	public event Action<FBResult> OnAuthCompleteAction;
	public event Action<FBAppRequestResult> OnAppRequestCompleteAction;
	public bool IsLoggedIn;

	public void Init() { OnInitCompleteAction?.Invoke(); }

	public void Login()
	{
		Dialog(() =>
		{
			IsLoggedIn = accept;
			OnAuthCompleteAction?.Invoke(new FBResult());
		});
	}

	/// <summary>
	/// Only the title and message are used. The recipients, filters and limit are ignored, though
	/// the plug-in passes them to Facebook's request dialog.
	/// </summary>
	public void AppRequest(string message, string[] to, string[] filters, string[] excludeIds, int? maxRecipients, string data, string title)
	{
		Debug.Log("Facebook app request: " + title + ": " + message);
		Dialog(() => OnAppRequestCompleteAction?.Invoke(new FBAppRequestResult { IsSucceeded = accept }));
	}

	void Dialog(Action answer)
	{
		OnFocusChangedAction?.Invoke(false);
		pending += () =>
		{
			OnFocusChangedAction?.Invoke(true);
			answer();
		};
	}
}

public class TWResult
{
	public bool IsSucceeded;
}

public class AndroidTwitterManager : SA_Singleton<AndroidTwitterManager>
{
	public event Action<TWResult> OnAuthCompleteAction, OnPostingCompleteAction, OnTwitterInitedAction;
	public bool IsAuthed;

	public void Init() { OnTwitterInitedAction?.Invoke(new TWResult { IsSucceeded = true }); }

	public void AuthenticateUser()
	{
		pending += () =>
		{
			IsAuthed = accept;
			OnAuthCompleteAction?.Invoke(new TWResult { IsSucceeded = accept });
		};
	}

	public void Post(string text)
	{
		Debug.Log("Tweet: " + text);
		pending += () => OnPostingCompleteAction?.Invoke(new TWResult { IsSucceeded = accept });
	}
}

public enum AN_PlusBtnSize { SIZE_STANDARD }

public enum AN_PlusBtnAnnotation { ANNOTATION_BUBBLE }

public class AN_PlusButton
{
	public int x, y;
	public event Action ButtonClicked;

	public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation) { Debug.Log("+1 button for " + url); }

	public void SetPosition(int x, int y)
	{
		this.x = x;
		this.y = y;
	}

	public void Hide() { Debug.Log("+1 button hidden"); }

	// The user taps the button.
	public void Click() { ButtonClicked?.Invoke(); }
}
