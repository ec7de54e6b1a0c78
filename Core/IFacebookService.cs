/*
 * Declares an asynchronous sharing contract that takes a ShareItem and yields a ShareResult.
 */
using Xamarin.Forms;
using System.Threading.Tasks;
using Core;

namespace Core
{
	public interface IFacebookService
	{
		Task<ShareResult> Share(ShareItem shareItem);
	}

}
