/*
 * Contract to report free storage space and test it against a required size.
 */
namespace ObreVik
{
	public interface IStorageCheck
	{
		long GetFreeSpace();
        
		bool HasFreeSpace(long aRequiredSize);
	}
}
