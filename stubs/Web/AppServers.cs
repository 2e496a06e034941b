// The hosts the web stand-in answers for, each area in its own file.
namespace StandIn.Web
{
	static class AppServers
	{
		public static void Register (WebServer server)
		{
			ConfigServer.Register (server);
			LiveServer.Register (server);
			NewsServer.Register (server);
			VenueServer.Register (server);
			GeoServer.Register (server);
			ImageServer.Register (server);
		}
	}
}
