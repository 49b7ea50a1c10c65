/*
 * Contract for the operation that answers one transaction request.
 */
using BaxiWcfService.Models;

namespace BaxiWcfService.Interfaces
{
	public interface IBaxiHttpsService
	{
		TransactionResponse Post(TransactionRequest data);
	}
}
