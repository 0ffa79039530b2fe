namespace SWSClient
{
	using System;

	public static class Program
	{
		public static void Main()
		{
			var settings = new Settings();

			//Print every setting as Name=Value, one a line
			foreach (var property in typeof(Settings).GetProperties())
				Console.WriteLine(property.Name + "=" + property.GetValue(settings));
		}
	}
}
