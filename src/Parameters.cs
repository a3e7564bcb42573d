namespace rentaDex
{
	/// <summary>
	/// Settings that Program reads at start and the rest of the program shares.
	/// </summary>
	public static class Parameters
	{
		// The database file beside the exe, named in the ini, with its .cfg extension.
		public static string DBName;
	}
}
