/*
 * String constants for the request methods that the loader switches on.
 */
namespace za.capricorn.net
{
	internal class SingleURLLoaderMethod
	{
		public const string POST = "POST";
		public const string GET = "GET";
	}
}
