// Stand-in for the Facebook SDK wrapper: Login signs in a local stand-in user; info, friends, shares and invites answer at once.
using UnityEngine;
using Facebook.Unity;

public class GFaceBookManager : MonoBehaviour
{
	public delegate void funcResult(string error, bool IsCancelled);
	public delegate void funcShare(string postID, string error, bool IsCancelled);

	private int m_nPostID = 0;

	public bool connected
	{
		get { return FB.IsLoggedIn; }
	}

	public void Login(funcResult callback)
	{
		Debug.Log("GFaceBookManager:Login()");
		// In the Facebook SDK, FB.IsLoggedIn is read-only and login goes through a dialog. Here it
		// is set directly, so Login succeeds at once with no user prompt.
		FB.IsLoggedIn = true;
		if (callback != null)
		{
			callback(null, false);
		}
	}

	public void Logout()
	{
		Debug.Log("GFaceBookManager:Logout()");
		FB.IsLoggedIn = false;
	}

	public void GetMyInfo(funcResult callback)
	{
		Debug.Log("GFaceBookManager:GetMyInfo()");
		Answer(callback);
	}

	public void LoadFriend(funcResult callback)
	{
		Debug.Log("GFaceBookManager:LoadFriend()");
		Answer(callback);
	}

	public void Share(string link, string title, string caption, string description, string picture, funcShare callback)
	{
		Debug.Log("GFaceBookManager:Share(" + link + ", " + title + ")");
		if (callback == null)
		{
			return;
		}
		if (connected)
		{
			m_nPostID++;
			callback("post-" + m_nPostID, null, false);
		}
		else
		{
			callback(null, "Not logged in", false);
		}
	}

	public void AppInvite(string appLinkUrl, funcResult callback)
	{
		Debug.Log("GFaceBookManager:AppInvite(" + appLinkUrl + ")");
		Answer(callback);
	}

	void Answer(funcResult callback)
	{
		if (callback != null)
		{
			callback(connected ? null : "Not logged in", false);
		}
	}
}
