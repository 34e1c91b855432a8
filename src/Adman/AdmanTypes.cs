/*
 * Shared Adman types: a list of states, delegate signatures for callbacks, a source interface with
 * success and failure events, and an enum of tag names.
 */
using UnityEngine;

namespace Adman {
	public enum AdmanState {
		Initial,
		FetchingInfo,
		FirstQuartile,
		Midpoint,
		SecondQuartile,
		ThirdQuartile,
		ReadyForPlayback,
		MissingAd,
		PlaybackAction,
		Playing,
		Rewind,
		Paused,
		Impression,
		PlaybackStarted,
		PlaybackResumed,
		PlaybackStopped,
		PlaybackCompleted,
		Error
	}

	public delegate void BannerEmptyDelegate();
	public delegate void BannerStringDelegate(string val);
	public delegate void ChangeProgressDelegate(float position, float length);
	public delegate void OnErrorDelegate(string msg);
	public delegate void OnSuccessDelegate(AdmanData data);
	public delegate void StateChangedDelegate(AdmanState state);

	public interface IAdmanSource {
		event OnErrorDelegate OnFail;
		event OnSuccessDelegate OnSuccess;
		/// <summary>
		/// Request returns nothing, so a caller learns the outcome only by subscribing to
		/// OnSuccess, which carries AdmanData, or OnFail, which carries a message.
		/// </summary>
		void Request(AdmanId id, UserId userId, string preview);
	}

	public enum TagName {
		CompanionAds,
		Duration,
		Impression,
		Creative,
		TrackingEvents,
		StaticResource,
		MediaFiles,
		Extensions
	}
}
