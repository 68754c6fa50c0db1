/*
 * Assigning App builds a new Licence for it and caches that licence's IsDemo and Exists answers in
 * the static flags.
 */
namespace Licences
{
	public class CurrentApp
	{
		public static bool IsDemo = false;
		public static bool Exists = false;
		public static Licence licence;

		private static App app;
		public static App App
		{
			get
			{
				return app;
			}
			set
			{
				app = value;
				licence = new Licence(value);
				IsDemo = licence.IsDemo();
				Exists = licence.Exists();
			}
		}
	}
}
