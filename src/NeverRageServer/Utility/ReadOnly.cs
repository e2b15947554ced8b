/*
 * An empty class with no members, so it holds no state.
 */
namespace NeverRageServer.Utility
{
    public class ReadOnly
    {
        
    }
}
