// Stand-ins for the game's outside plug-ins: the audio plug-in (SoundManager), two ad networks (Heyzap and
// UnityEngine.Advertisements), the paging control (UnityEngine.UI.Extensions.HorizontalScrollSnap) and the
// push-notification plug-in's result type. No ad is ever ready unless a test's own call makes one ready.
using System;
using UnityEngine;

/// <summary>The audio plug-in: volumes and mute flags; prints what plays unless muted.</summary>
public static class SoundManager
{
	static float musicVolume = 1f, sfxVolume = 1f;
	static bool musicMuted, sfxMuted;

	public static void Play(AudioClip clip, bool loop, Action onEnd = null)
	{
		if (!musicMuted) Engine.Print("[music] " + (clip == null ? "(none)" : clip.name) + (loop ? " (loop)" : ""));
	}
	public static void PlaySFX(string name)
	{
		if (!sfxMuted) Engine.Print("[sfx] " + name);
	}
	public static void StopSFX() { }
	public static void SetVolumeMusic(float volume) => musicVolume = volume;
	public static float GetVolumeMusic() => musicVolume;
	public static void SetVolumeSFX(float volume) => sfxVolume = volume;
	public static float GetVolumeSFX() => sfxVolume;
	public static void MuteMusic(bool mute) => musicMuted = mute;
	public static void MuteSFX(bool mute) => sfxMuted = mute;
	public static bool IsMusicMuted() => musicMuted;
	public static bool IsSFXMuted() => sfxMuted;
}

/// <summary>The push-notification plug-in's result type: nothing reads it.</summary>
public class OSNotificationOpenedResult { }

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static void Start(string publisherId, int flags) { }
	}

	/// <summary>No video is ever available, unless a test's own call makes one ready with the result it chose.</summary>
	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);
		static AdDisplayListener listener;
		static string ready, shown;

		public static void MakeReadyForTest(string result) => ready = result;
		public static void Fetch() { }
		public static bool IsAvailable() => ready != null;
		/// <summary>The result reaches the listener, also one set after Show.</summary>
		public static void Show()
		{
			if (ready == null) return;
			shown = ready;
			ready = null;
			Engine.Print("[ad] video shown");
			Report();
		}
		public static void SetDisplayListener(AdDisplayListener l)
		{
			listener = l;
			Report();
		}
		static void Report()
		{
			if (shown == null || listener == null) return;
			string result = shown;
			shown = null;
			listener(result, "");
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	/// <summary>No ad is ever ready, unless a test's own call makes one ready with the result it chose.</summary>
	public static class Advertisement
	{
		static ShowResult? ready;

		public static void MakeReadyForTest(ShowResult result) => ready = result;
		public static void Initialize(string gameId) { }
		public static bool IsReady() => ready != null;
		public static bool IsReady(string placement) => ready != null;
		public static void Show() => Show(null, null);
		public static void Show(string placement, ShowOptions options)
		{
			if (ready == null) return;
			ShowResult result = ready.Value;
			ready = null;
			Engine.Print("[ad] " + (placement ?? "interstitial") + " shown: " + result);
			options?.resultCallback?.Invoke(result);
		}
	}
}

namespace UnityEngine.UI.Extensions
{
	/// <summary>The paging control: StartingScreen is the 1-based page to show, CurrentScreen() the 0-based page shown.</summary>
	public class HorizontalScrollSnap : MonoBehaviour
	{
		int page;
		/// <summary>What the scene wires to the end of a page turn.</summary>
		public event Action PageTurned;
		public int StartingScreen { get => page + 1; set => page = value - 1; }
		public int CurrentScreen() => page;
		/// <summary>A swipe to the 1-based page n.</summary>
		public void TurnTo(int n)
		{
			page = n - 1;
			PageTurned?.Invoke();
		}
	}
}
