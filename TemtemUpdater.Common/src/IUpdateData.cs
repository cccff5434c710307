namespace TemtemUpdater.Common
{
	/// <summary>
	/// What the update server answers: the versions and the download links of each mode.
	/// </summary>
	public interface IUpdateData
	{
		string Version { get; }
		string VersionDebug { get; }
		string UrlSoftware { get; }
		string UrlDebug { get; }
	}
}
