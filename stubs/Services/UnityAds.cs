// Stand-in for the engine's ad service (UnityEngine.Monetization): no network. After Initialize
// every placement is ready; a shown placement is recorded, and one shown with a callback answers
// that it was watched to the end.
using System;
using System.Collections.Generic;

namespace UnityEngine.Monetization
{
	public enum ShowResult { Failed, Skipped, Finished }

	public delegate void ShowAdFinishCallback(ShowResult result);

	public class PlacementContent
	{
		public readonly string placementId;

		public PlacementContent(string placementId) { this.placementId = placementId; }
	}

	public class ShowAdPlacementContent : PlacementContent
	{
		public ShowAdPlacementContent(string placementId) : base(placementId) { }

		public void Show() { Show(null); }

		public void Show(ShowAdFinishCallback callback)
		{
			Debug.Log("Unity Ads shows " + placementId);
			Monetization.shown.Add(placementId);
			if (callback != null) callback(ShowResult.Finished);
		}
	}

	public static class Monetization
	{
		/// <summary>Every placement shown, in order.</summary>
		public static readonly List<string> shown = new List<string>();
		public static bool isInitialized;

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
		}

		public static bool IsReady(string placementId) { return isInitialized; }

		public static PlacementContent GetPlacementContent(string placementId)
		{
			return isInitialized ? new ShowAdPlacementContent(placementId) : null;
		}
	}
}
