/*
 * Declares an empty class with no fields or methods.
 */
namespace RENNOTIA
{    
	public class NetReconnect
	{
		
	}
}
