/*
 * Declares a contract whose Send takes only a phone number, with no message text.
 */
namespace Core
{
	public interface ISmsService
	{
		void Send(string number);
	}

}
