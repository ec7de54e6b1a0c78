/*
 * Declares a dialing contract whose MakeCall takes a number and returns a bool.
 */
namespace Core
{
	public interface IDialerService
	{
		bool MakeCall(string number);
	}

}
