/*
 * Declares an async contract that yields a chat URL string.
 */
using System.Threading.Tasks;

namespace ChatUrlClient
{
 public interface IAppService
 {
        Task<string> CreateChatUrlAsync();
 }
}
