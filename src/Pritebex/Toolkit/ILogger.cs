/*
 * Declares the logging contract and the three severity categories messages carry.
 */
namespace Pritebex.Toolkit
{
	public interface ILogger
	{
		void Log(LogCategory category, string message);
	}

	public enum LogCategory
	{
		Info,
		Warn,
		Error
	}
}
