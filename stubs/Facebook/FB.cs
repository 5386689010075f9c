// Stand-in for the Facebook SDK (a sign-in service, not rebuilt): logs in the user named by the FACEBOOK_USER setting, or answers a cancelled login when none is set.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace Facebook.Unity
{
	internal interface IFacebookCallbackHandler
	{
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string TokenString { get; private set; }
		public string UserId { get; private set; }

		internal AccessToken(string tokenString, string userId)
		{
			TokenString = tokenString;
			UserId = userId;
		}
	}

	internal class Result : IResult
	{
		public string Error { get; internal set; }
		public IDictionary<string, object> ResultDictionary { get; internal set; }
		public string RawResult { get; internal set; }
		public bool Cancelled { get; internal set; }
	}

	internal class LoginResult : Result, ILoginResult
	{
		public AccessToken AccessToken { get; internal set; }
	}

	internal class GraphResult : Result, IGraphResult
	{
		public IList<object> ResultList { get; internal set; }
		public Texture2D Texture { get; internal set; }
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		static string User { get { return Environment.GetEnvironmentVariable("FACEBOOK_USER"); } }

		/// <summary>
		/// onHideUnity is never called here, while the Facebook SDK calls it when its own UI hides
		/// or shows the game.
		/// </summary>
		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
		{
			IsInitialized = true;
			if (onInitComplete != null) onInitComplete();
		}

		/// <summary>
		/// No login dialog appears and the permissions are ignored; the SDK asks the user to grant
		/// the requested permissions.
		/// </summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			LoginResult result = new LoginResult { ResultDictionary = new Dictionary<string, object>() };
			if (!IsInitialized)
			{
				result.Error = "FB.Init has not been called";
			}
			else if (string.IsNullOrEmpty(User))
			{
				result.Cancelled = true;
			}
			else
			{
				string id = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(User))).Substring(0, 15);
				AccessToken.CurrentAccessToken = new AccessToken(Guid.NewGuid().ToString("N"), id);
				result.AccessToken = AccessToken.CurrentAccessToken;
				result.ResultDictionary["user_id"] = id;
			}
			callback(result);
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
		}

		/// <summary>Answers "/me" (name and id) and "/me/picture" (a blank texture) for the logged-in user.</summary>
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			GraphResult result = new GraphResult { ResultDictionary = new Dictionary<string, object>(), ResultList = new List<object>() };
			if (!IsLoggedIn)
			{
				result.Error = "not logged in";
			}
			else if (query == "/me")
			{
				result.ResultDictionary["id"] = AccessToken.CurrentAccessToken.UserId;
				result.ResultDictionary["name"] = User;
			}
			else if (query.StartsWith("/me/picture", StringComparison.Ordinal))
			{
				result.Texture = new Texture2D(50, 50) { name = User };
			}
			else
			{
				result.Error = "unknown query " + query;
			}
			if (callback != null) callback(result);
		}
	}
}
