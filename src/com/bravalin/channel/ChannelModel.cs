namespace com.bravalin.channel {
	/// <summary>
	/// What a channel's payment carries between the order and the SDK: the package's product id.
	/// </summary>
	public static class ChannelModel {
		public static string Identification = string.Empty;
	}
}
