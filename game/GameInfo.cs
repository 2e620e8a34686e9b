using UnityEngine;

/// <summary>
/// What kind of device and build the game runs on.
/// </summary>
[System.Serializable]
public class GameInfo
{
	/// <summary>
	/// The Android store this build is made for; GetTipoAndroid answers it on Android only.
	/// </summary>
	public static TipoAndroid tipoAndroidDaVersao = TipoAndroid.GOOGLE_PLAY;

	public static TipoAndroid GetTipoAndroid()
	{
		if (Application.platform != RuntimePlatform.Android)
			return TipoAndroid.NAO_ANDROID;
		return tipoAndroidDaVersao;
	}

	/// <summary>
	/// The OUYA console is played with its gamepad only.
	/// </summary>
	public static bool UtilizandoGamepad()
	{
		return GetTipoAndroid() == TipoAndroid.OUYA;
	}

	/// <summary>
	/// Phones and tablets: Android (but the OUYA console), iPhone and Windows Phone.
	/// </summary>
	public static bool TemTouchscreen()
	{
		if (Application.platform == RuntimePlatform.Android)
			return GetTipoAndroid() != TipoAndroid.OUYA;
		return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player;
	}
}
