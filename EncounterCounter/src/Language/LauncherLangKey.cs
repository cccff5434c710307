namespace EncounterCounter.Language
{
	/// <summary>
	/// The texts of the updater window, translated by LauncherLangKeyExtension.Get.
	/// </summary>
	public enum LauncherLangKey
	{
		None,
		ForceUpdate,
		Download,
		PingFormat,
		ConnexionFailed,
		Decompression,
		ZipDeletion,
		OldFileDeletion,
		CheckingForUpdate,
		Title
	}
}
