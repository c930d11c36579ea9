// Stand-in for brirelio.Next.Log, the maker's package.
namespace brirelio.Next.Log
{
	public interface ILogger
	{
		/// <summary>
		/// Error output is the only member, so callers can log nothing else.
		/// </summary>
		void WriteError(string message);
	}
}
