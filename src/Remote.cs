namespace SecureTEL
{
	/// <summary>
	/// The peer's endpoint during a call, and our own published one.
	/// </summary>
	public static class Remote
	{
		public static CallEndpoint RemoteCallEndpoint, LocalCallEndpoint;
	}
}
