/*
 * Names three scopes for an environment variable: process, user and machine.
 */
namespace ObreVik
{
	public enum EnvironmentVariableTarget
	{
		Process = 0,
		User = 1,
		Machine = 2
	}
}
