/*
 * Contract to set or clear a no-backup flag on a given path.
 */
namespace ObreVik
{
	public interface ICloudBackup
	{
		void ResetNoBackupFlag(string aPath);
		void SetNoBackupFlag(string aPath);
	}
}
